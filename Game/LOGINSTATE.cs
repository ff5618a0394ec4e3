/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum LOGINSTATE
{
    REQUEST_LOGINGSERVER = SessionPool.STATE_CONNECTED,
}
