/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum Session_State_Value
{
    TCP_SUCCESS = SessionPool.STATE_CONNECTED,
}
