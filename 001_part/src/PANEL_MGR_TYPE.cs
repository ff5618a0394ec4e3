/// <summary>
/// 面板类型（ViewType的面板ID）
/// </summary>
public enum PANEL_MGR_TYPE
{
}
