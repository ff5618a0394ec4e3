/*
 * Two bytes then sixteen two-byte task entries: 34 bytes under Pack 1.
 */
using System.Runtime.InteropServices;

//活跃度记录
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagActivityMissionSave
{
	public byte cbActivityPoints;								//活跃度
	public byte cbTokenCnt;										//已领取的奖励档数
	/// <summary>
	/// Sixteen entries on the wire, 32 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public tagActivityMission[] activityMissions;				//各任务的完成次数
}
