/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class t_GameLogonState
{
    public const int CAN_LOGON_ROOM = SessionPool.STATE_CONNECTED;
}
