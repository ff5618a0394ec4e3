/// <summary>
/// 日常任务奖励刷新的用户资源，UPDATAVIEWTYPE的别名（DayJob_Global按奖励文字选择）
/// </summary>
public enum USER_TYPE
{
    /// <summary>
    /// Each member takes its number from UPDATAVIEWTYPE, so a cast to int gives the same resource
    /// code; USER_SPIRIT is vigor's 6.
    /// </summary>
    USER_SILVER = (int)UPDATAVIEWTYPE.silver,
    USER_FOOD = (int)UPDATAVIEWTYPE.food,
    USER_MAGIC = (int)UPDATAVIEWTYPE.magic,
    USER_ENERGY = (int)UPDATAVIEWTYPE.energy,    //"能量"
    USER_SPIRIT = (int)UPDATAVIEWTYPE.vigor,     //"精力"
    USER_HONOR = (int)UPDATAVIEWTYPE.honor,
    USER_EXP = (int)UPDATAVIEWTYPE.exp,
    USER_GOLD = (int)UPDATAVIEWTYPE.gold,
}
