using System.Runtime.InteropServices;

//日常任务表 DT_DlyTskInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_DayMissionInfo
{
	public uint dwId;	//任务ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//任务名称, 类型2时为活跃度数值
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//任务描述
	/// <summary>
	/// Pack 4 pads three bytes after cbType and three after cbResourceType, before each following
	/// uint.
	/// </summary>
	public byte cbType;	//类型, 1日常任务 2活跃度奖励
	public uint dwMansionLevel;	//需要的府邸等级
	public uint dwCompleteTypes;	//完成类型
	public uint dwCompleteCount;	//完成次数
	public byte cbResourceType;	//奖励资源类型
	public uint dwResourceCount;	//奖励资源数量
	public uint dwRewardsID;	//奖励物品ID
}
