/// <summary>
/// DT_EqpmntInf.GainCost "类型,数量" 的花费类型；UpdateEquipAttribute按同一列写作字面0..7
/// </summary>
public enum ITEM_TYPE
{
    /// <summary>
    /// The order is fixed by the GainCost column. The number before the comma is one of these
    /// values.
    /// </summary>
    GOLD = 0,           //银币
    FOOD = 1,           //粮食
    MAGIC = 2,          //魔法
    POWER = 3,          //能量
    ENERGY = 4,         //精力
    HONOUR = 5,         //荣誉
    EXPERIENCE = 6,     //经验
    COIN = 7,           //金币
}
