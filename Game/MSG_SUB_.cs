/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum MSG_SUB_
{
    MSG_SUB_CLIENT_TO_SERVER = 2000,
}
