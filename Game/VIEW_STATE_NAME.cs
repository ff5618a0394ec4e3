/// <summary>
/// 作战方式（Strategy）返回时进入的面板，同其他界面返回 {1}
/// </summary>
public enum VIEW_STATE_NAME
{
    ViewLobby = (int)ViewType.Primary,
}
