using System.Runtime.InteropServices;

//成就表 DT_AchvmntTskInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_AchvmntInfo
{
	public uint dwId;	//成就ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//成就名称
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//成就描述
	public uint dwCompleteTypes;	//完成类型
	/// <summary>
	/// Pack 4 puts three padding bytes after this byte, so dwResourceCount starts at offset 588.
	/// </summary>
	public byte cbResourceType;	//奖励资源类型
	public uint dwResourceCount;	//奖励资源数量
	public uint dwRewardsID;	//奖励物品ID
}
