/*
 * A reputation row: an ID, a name, a faction byte, a description, two uint bounds and a text on
 * how to get it.
 */
using System.Runtime.InteropServices;

//声望表 DT_RpttnInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_ReputationInfo
{
	public uint dwId;	//声望ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//声望名称
	public byte cbFactionID;	//阵营ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//声望描述
	/// <summary>
	/// This field starts at offset 584, since three padding bytes follow the description under Pack
	/// 4.
	/// </summary>
	public uint dwInitialValue;	//初始值
	public uint dwUpperLimit;	//上限
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szGetDescription;	//获得方式描述
}
