using System.Runtime.InteropServices;

//技能表 DT_SkllDtl 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_SkillInfo
{
	/// <summary>
	/// This field is a uint despite its cb prefix, so it takes four bytes at offset 0.
	/// </summary>
	public uint cbSkillId;	//技能ID
	public byte OccupationId;	//职业ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szSkillName;	//技能名称
	public byte cbSkillLevel;	//技能等级
	public byte cbNeedPlayerLevel;	//需要的角色等级
	public uint dwTuition;	//学费
	public uint dwMPCost;	//消耗魔法
	public byte bDraggable;	//是否可拖动
	public byte cbSkillType;	//技能类型
	public byte cbTalentId;	//天赋ID
	/// <summary>
	/// Starts at byte 84, after one pad byte. The row is 612 bytes in all.
	/// </summary>
	public ushort wEffect;	//特效
	public ushort wGuide;	//引导
	public uint dwCDTime;	//冷却时间
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescrib;	//技能描述
	public uint SkillAction;	//技能表现(动画编号)
	public uint SkillMove;	//技能移动位置
}
