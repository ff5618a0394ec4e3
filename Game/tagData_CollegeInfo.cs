using System.Runtime.InteropServices;

//学院表 DT_CllgInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_CollegeInfo
{
	public uint dwLevel;	//建筑等级
	public uint dwSilvers;	//升级需要的银币
	public uint dwCDTime;	//升级时间
	/// <summary>
	/// Three trailing bytes, which Pack 4 pads to a 16-byte struct.
	/// </summary>
	public byte bAddSkills;	//增加技能
	public byte bAddSpecialization;	//增加专精
	public byte bAddTalent;	//增加天赋
}
