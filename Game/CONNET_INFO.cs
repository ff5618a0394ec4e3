/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class CONNET_INFO
{
    public const int GR_SYNC_ALL_COMPLETE = SessionPool.STATE_CONNECTED;
}
