/// <summary>
/// 发送到服务器：网络实体1001
/// </summary>
public enum AI_MESSAGE_TYPE
{
    Msg_aiToai = 1001,
}
