/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum NETWORK_MESSAGE
{
    DISPATCH_NETMESSAGE = 2000,
}
