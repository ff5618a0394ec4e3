using System.Runtime.InteropServices;

//市场表 DT_MarketInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_MarketInfo
{
	/// <summary>
	/// Five uints, 20 bytes with no padding, as marshalled.
	/// </summary>
	public uint dwLevel;	//建筑等级
	public uint dwCostSilvers;	//升级需要的银币
	public uint dwCDTime;	//升级时间
	public uint dwPurchaseLimit;	//购买上限
	public uint dwAmountLimit;	//粮食上限
}
