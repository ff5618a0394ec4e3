using System.Runtime.InteropServices;

//角色等级属性表 DT_LvlPrprtyDtl 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_PlayerPropertiesInfo
{
	public byte cbOccupationId;	//职业ID
	public byte cbLevel;	//等级
	/// <summary>
	/// Starts at byte 4, after two pad bytes that follow the two leading byte fields. With 26 uints
	/// the row is 108 bytes; adding or reordering a field shifts every field after it.
	/// </summary>
	public uint dwHp;	//生命
	public uint dwMp;	//魔法
	public uint dwMaxDamage;	//最大攻击力
	public uint dwMinDamage;	//最小攻击力
	public uint dwSpeel;	//速度
	public uint dwStenth;	//力量
	public uint dwMagicHurt;	//魔法伤害
	public uint dwBrains;	//智力
	public uint dwCritical;	//会心
	public uint dwAgile;	//敏捷
	public uint dwTarget;	//命中
	public uint dwArmor;	//防御
	public uint dwDodge;	//躲闪
	public uint dwEndurance;	//体力
	public uint dwTenacity;	//意志
	public uint dwStrength;	//体魄
	public uint dwIceHurt;	//冰魄
	public uint dwFireHurt;	//火焰
	public uint dwWindHurt;	//风魄
	public uint dwSoilHurt;	//土魄
	public uint dwIceResistance;	//冰魄抵抗
	public uint dwFireResistance;	//火焰抵抗
	public uint dwWindResistance;	//风魄抵抗
	public uint dwSoilResistance;	//土魄抵抗
	public uint dwSkillfulAt;	//精通
	public uint dwNeedExperience;	//升级经验
}
