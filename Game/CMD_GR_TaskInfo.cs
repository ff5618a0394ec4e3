/*
 * Pairs a task id with an operation-type byte; padding rounds it to eight bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_TaskInfo
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TaskInfo
{
	public uint dwTaskID;	//任务ID
	public byte cbType;		//任务操作类型
}
#endregion
