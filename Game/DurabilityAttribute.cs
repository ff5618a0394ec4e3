public enum DurabilityAttribute : int
{
    /// <summary>
    /// A negative value is used as a distinct mode apart from 1, and there is no member for 0.
    /// </summary>
    READ_DATABASE = -1,	// 读数据库
    READ_MONEY = 1,		// 读钱
}
