/// <summary>
/// 物品购买、粮食买卖刷新的用户资源，UPDATAVIEWTYPE的别名（ItemByMessageManager按花费文字选择）
/// </summary>
public enum REFURBISHUSER
{
    GOLD_COINS = (int)UPDATAVIEWTYPE.silver,     //"银币"
    FOOD = (int)UPDATAVIEWTYPE.food,             //"粮草"
    MAGIC = (int)UPDATAVIEWTYPE.magic,           //"魔法"
    ENERGY = (int)UPDATAVIEWTYPE.energy,         //"能量"
    VITALITY = (int)UPDATAVIEWTYPE.vigor,        //"精力"
    HONOUR = (int)UPDATAVIEWTYPE.honor,          //"荣誉"
    EXPERIENCE = (int)UPDATAVIEWTYPE.exp,        //"经验"
    RMB_GOLD = (int)UPDATAVIEWTYPE.gold,         //"金币"
}
