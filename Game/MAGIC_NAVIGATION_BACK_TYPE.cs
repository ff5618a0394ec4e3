public enum MAGIC_NAVIGATION_BACK_TYPE
{
	/// <summary>
	/// 0 and negative values only, from 0 down to -4.
	/// </summary>
	NODE			= 0,	//	炫技修改
	MUBIAO			= -1,	//	目标
	CHANGESKILL		= -2,	//	技能切换后
	CHANGEMP		= -3,  //	蓝量发生改变
	CHANGEHP		= -4,  //	血量发生改变
}
