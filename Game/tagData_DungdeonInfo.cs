/*
 * One dungeon row: an ID, text buffers of 64, 512 and 512 bytes, then three uints starting at
 * offset 1092, 1104 bytes in all.
 */
using System.Runtime.InteropServices;

//副本表 DT_DngnsInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_DungdeonInfo
{
	public uint dwId;	//副本ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//副本名称
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//副本描述
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szReset;	//重置说明
	public uint dwAverageLevel;	//平均等级
	public uint dwMansionLevel;	//需要的府邸等级
	public uint dwResetDate;	//重置时间
}
