/// <summary>
/// 屏幕锁（1003）的消息：0打开，1关闭
/// </summary>
public enum CreateItemCmd
{
    NORMAL = 0,
    NULL = 1,
}
