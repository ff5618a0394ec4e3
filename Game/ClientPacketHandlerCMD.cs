/// <summary>
/// 网络实体1001
/// </summary>
public enum ClientPacketHandlerCMD
{
    MSG_SOCKET_REQ_DATA = 1001,
}
