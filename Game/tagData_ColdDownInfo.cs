using System.Runtime.InteropServices;

//冷却表 DT_CDInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_ColdDownInfo
{
	public uint dwId;	//冷却ID
	/// <summary>
	/// szCDName is a fixed 64 bytes, so marshalling needs an array of exactly that length.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szCDName;	//冷却名称
	public uint dwTimeLimit;	//时间上限
	public uint dwTimeCount;	//时间
	public uint dwListCount;	//队列数
	public uint dwAddCount;	//增加数
	public uint dwShareRatio;	//分摊比例
}
