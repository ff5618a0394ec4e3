/// <summary>
/// 发送到服务器：网络实体1001，消息2000
/// </summary>
public enum EntityNames
{
    NATIVE_MSG_CONNECTSERVER = 1001,
    COMMUNICATION_MANAGER = 2000,
}
