/// <summary>
/// 发送到服务器：网络实体1001
/// </summary>
public enum aiMessage
{
    Msg_ServerSendSytemPkg = 1001,
}
