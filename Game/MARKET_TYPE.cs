public enum MARKET_TYPE
{
	/// <summary>
	/// 0 is normal and 1 is black.
	/// </summary>
	NORMAL		= 0,	// 普通
	BLACK		= 1,	// 黑暗
}
