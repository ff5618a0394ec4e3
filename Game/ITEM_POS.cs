/// <summary>
/// 物品位置：0..6为穿戴的装备，7..106为背包（FanPai_Global写作字面 6 和 106）
/// </summary>
public enum ITEM_POS
{
    EQUIP_PACKEGS = 6,              //最后一个装备位
    BACK_PACKEGE_HOTKEY = 106,      //最后一个背包位
}
