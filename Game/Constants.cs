/// <summary>
/// 常量
/// </summary>
public class Constants
{
    //立即发送的延时
    public const float SEND_MESSAGE_IMMEDIATELY = 0f;
}
