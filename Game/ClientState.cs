/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum ClientState
{
    Loigin_Succ = SessionPool.STATE_CONNECTED,
}
