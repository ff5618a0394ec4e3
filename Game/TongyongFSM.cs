/// <summary>
/// TongYong的状态切换消息，源码里没有处理者，取一个与TongYong其它消息（115）不冲突的值
/// </summary>
public enum TongyongFSM
{
    LS_WARSTATE = 1,
}
