/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class NetConstDefine
{
    public const int SERVER_STATE_STATUS_PLAY = SessionPool.STATE_CONNECTED;
}
