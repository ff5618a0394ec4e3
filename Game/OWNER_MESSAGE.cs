/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum OWNER_MESSAGE
{
    RECIEVE_CLIENT = 2000,
}
