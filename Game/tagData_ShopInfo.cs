using System.Runtime.InteropServices;

//商店表 DT_StrInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_ShopInfo
{
	/// <summary>
	/// Four uints make each row 16 bytes, with no padding.
	/// </summary>
	public uint dwLevel;	//建筑等级
	public uint dwSilvers;	//升级需要的银币
	public uint dwCDTime;	//升级时间
	public uint dwMosaicLevelMax;	//最大镶嵌等级
}
