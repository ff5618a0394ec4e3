/*
 * Sequential layout with Pack = 4 keeps the 30 float fields at fixed 4-byte offsets, 120 bytes in
 * all, in declaration order; reordering, adding or removing one field shifts every later offset.
 */
using System.Runtime.InteropServices;

//角色属性
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ATTRIBUTE
{
	public float Hp;
	public float HpMax;
	public float Mp;
	public float MpMax;
	public float PhysicalDamage;
	public float MaxDamage;
	public float MinDamage;
	public float Speel;
	public float Stenth;
	public float MagicHurt;
	public float Brains;
	public float _baseCriticalEx;
	public float Critical;
	public float Agile;
	public float Target;
	public float Armor;
	public float Dodge;
	public float Endurance;
	public float Tenacity;
	public float Strength;
	public float IceHurt;
	public float FireHurt;
	public float WindHurt;
	public float SoilHurt;
	public float Resistance;
	public float IceResistance;
	public float FireResistance;
	public float WindResistance;
	public float SoilResistance;
	public float SkillfulAt;
}
