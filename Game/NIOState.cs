/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum NIOState
{
    NORMAL = 2000,
}
