/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class ProcessState
{
    public const int Process_Up = SessionPool.STATE_CONNECTED;
}
