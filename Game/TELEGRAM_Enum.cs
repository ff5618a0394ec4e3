/// <summary>
/// 发送到服务器：网络实体1001，消息2000
/// </summary>
public enum TELEGRAM
{
    SERVER_MESSAGE_CREATE_ROOM_SERVER_REQUEST = 1001,
    WORLD = 2000,
}
