public enum ITEMSAVE_BTN_TYPE
{
	/// <summary>
	/// Starts at 1 and runs to 4 implicitly.
	/// </summary>
	EQUIP = 1,		// 装备
	ACTOR,			// 角色
	ZHUANGBEI,		// 装备
	WUPIN,			// 物品
}
