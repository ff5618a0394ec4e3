/// <summary>
/// TongYong发给自己的状态切换消息，源码里没有处理者，取TongYong自己（244）
/// </summary>
public enum RealmMessage
{
    State_Change = 244,
}
