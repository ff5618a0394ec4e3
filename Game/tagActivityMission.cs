/*
 * Two bytes per task with no padding, each ranging 0 to 255.
 */
using System.Runtime.InteropServices;

//活跃度任务的完成次数
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagActivityMission
{
	public byte cbMissionId;									//任务ID
	public byte cbCount;										//完成次数
}
