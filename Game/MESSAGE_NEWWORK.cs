/// <summary>
/// 发送到服务器：网络实体1001
/// </summary>
public enum MESSAGE_NEWWORK
{
    MSG_S_CS_SHIP_TO_NETWORK = 1001,
}
