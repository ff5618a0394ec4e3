/// <summary>
/// 网络消息：2000发送到服务器
/// </summary>
public enum SocketCmdMessage
{
    SMT_CHILD = 2000,
}
