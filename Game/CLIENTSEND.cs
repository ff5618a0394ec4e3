/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum CLIENTSEND
{
    CommandToSocket = 2000,
}
