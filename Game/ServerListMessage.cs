/// <summary>
/// 服务器列表发给屏幕锁（1003）
/// </summary>
public enum ServerListMessage
{
    Server_CHANGE_PANEL = 1003,
}
