/*
 * A completion-type row: an ID, three 512-byte texts, a judgment byte and value, then a 512-byte
 * script.
 */
using System.Runtime.InteropServices;

//任务完成类型表 DT_CmpltTpInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_MissionCompleteInfo
{
	public uint dwId;	//完成类型ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szExplain;	//说明
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szAssociationList;	//关联表
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szAssociationColumns;	//关联列
	/// <summary>
	/// Three padding bytes follow this byte under Pack 4, so dwJudgmentValue starts at offset 1544.
	/// </summary>
	public byte cbJudgmentType;	//判断类型
	public uint dwJudgmentValue;	//判断值
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szExecutiveScript;	//执行脚本
}
