/// <summary>
/// 扣金币时的操作，UPDATEOP的别名
/// </summary>
public enum GOLD_OPERATE
{
    MINUS = (int)UPDATEOP.MINUS,
}
