/// <summary>
/// 发送消息的延时：0为立即发送
/// </summary>
public enum SEND_MSG_TYPE
{
    TIME_SHIP04 = 0,
}
