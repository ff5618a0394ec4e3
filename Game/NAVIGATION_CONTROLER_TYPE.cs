/// <summary>
/// 导航字典的键，导航实体不看键；同其他界面的 Add(0, ...)
/// </summary>
public enum NAVIGATION_CONTROLER_TYPE
{
    PANEL_CONTROLER_localPlayer = 0,
}
