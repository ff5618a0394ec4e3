/// <summary>
/// 发给网络实体1001的消息：发送到服务器
/// </summary>
public enum TelegramMessage
{
    SYSTEM_SENDMESSAGE = 2000,
}
