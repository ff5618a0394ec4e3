using System.Runtime.InteropServices;

//训练场表 DT_ArnInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_ArenaInfo
{
	/// <summary>
	/// Five uints, 20 bytes in total with no padding.
	/// </summary>
	public uint dwLevel;	//建筑等级
	public uint dwSilvers;	//升级需要的银币
	public uint dwCDTime;	//升级时间
	public uint dwConsumptionEnergy;	//消耗精力
	public uint dwAddExp;	//增加经验
}
