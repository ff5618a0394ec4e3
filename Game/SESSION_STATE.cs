/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum SESSION_STATE
{
    BUNDLE_EVENT_SET_LISTEN2 = SessionPool.STATE_CONNECTED,
}
