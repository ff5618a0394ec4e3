/// <summary>
/// 作战方式 cbTactics 的下标：0 系统选项，1 极值选项，2 属性选项（Strategy.cs 的 cbTactics[1]、cbTactics[2]）
/// </summary>
public enum MOVE_OFFSET
{
    SYSTEM = 0,
    MINMAX = 1,
    ATTRIBUTE = 2,
}
