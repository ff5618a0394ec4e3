using System.Runtime.InteropServices;

//官职表 DT_GvrnmntInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_GovernmentPosInfo
{
	public uint dwLevel;	//官职等级
	/// <summary>
	/// The 64-byte name sits between two uints, so dwMansionLevel starts at offset 68.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//官职名称
	public uint dwMansionLevel;	//需要的府邸等级
	public uint dwGlory;	//需要的荣誉
	public uint dwImmediatelySivers;	//立即获得的银币
	public uint dwEverydaySivers;	//每日俸禄银币
}
