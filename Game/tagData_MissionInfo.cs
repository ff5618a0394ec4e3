using System.Runtime.InteropServices;

//主线任务表 DT_TskInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_MissionInfo
{
	public uint dwId;	//任务ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//任务名称
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//任务描述
	public byte cbType;	//任务类型
	public byte bTip;	//是否提示
	/// <summary>
	/// Starts at byte 584, not 582, because two pad bytes follow bTip. For the same reason
	/// dwResourceCount starts at 592, and the row is 600 bytes.
	/// </summary>
	public uint dwMansionLevel;	//需要的府邸等级
	public byte bAutomaticAccept;	//是否自动接受
	public byte cbResourceType;	//奖励资源类型, ASCII数字字符
	public uint dwResourceCount;	//奖励资源数量
	public uint dwRewardsID;	//奖励物品ID
}
