/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum _Server_State_
{
    _G_NET_STATE_GAME = SessionPool.STATE_CONNECTED,
}
