/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum CON_STATE
{
    CON_STATE_OK = SessionPool.STATE_CONNECTED,
}
