/*
 * A one-byte ID followed by 64- and 512-byte text buffers; with only byte fields there is no
 * padding, so the row is 577 bytes.
 */
using System.Runtime.InteropServices;

//职业表 DT_Occupation 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_OccupationInfo
{
	public byte cbOccupationId;	//职业ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szOccupationName;	//职业名称
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] zsOccupationDescrib;	//职业描述
}
