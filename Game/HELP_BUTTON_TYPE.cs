public enum HELP_BUTTON_TYPE
{
	/// <summary>
	/// Values 0 and 1.
	/// </summary>
	OPTION		= 0,		// 设置面板
	OPTION_ITEM	= 1,		// 物品栏
}
