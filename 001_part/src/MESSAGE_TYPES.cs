/// <summary>
/// 活动框（247）和转盘（252）的消息
/// </summary>
public enum MESSAGE_TYPES
{
    MESSAGE_TYPES_BAIFANG = 1,
    MESSAGE_TYPES_HIDE = 2,
}
