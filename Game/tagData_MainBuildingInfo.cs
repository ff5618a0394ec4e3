using System.Runtime.InteropServices;

//府邸表 DT_MnsnInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_MainBuildingInfo
{
	/// <summary>
	/// Five uints, 20 bytes with no padding.
	/// </summary>
	public uint dwLevel;	//建筑等级
	public uint dwSilvers;	//升级需要的银币
	public uint dwCDTime;	//升级时间
	public uint dwTaskID;	//任务ID
	public uint dwCountMax;	//最大征收次数
}
