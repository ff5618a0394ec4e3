using System.Runtime.InteropServices;

//祭坛表 DT_Altinf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_AltarInfo
{
	/// <summary>
	/// Six uints, 24 bytes with no padding.
	/// </summary>
	public uint dwLevel;	//建筑等级
	public uint dwSilvers;	//升级需要的银币
	public uint dwTimeCount;	//升级时间
	public uint dwUpperLimit;	//魔法上限
	public uint dwImmediatelyMagic;	//立即获得的魔法
	public uint dwEverydayNumber;	//每日次数
}
