using System.Runtime.InteropServices;

//装备物品表 DT_EqpmntInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_ItemInfo
{
	public uint dwId;	//物品ID
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;	//物品名称
	public byte cbType;	//类型
	public byte cbQuality;	//品质
	/// <summary>
	/// This ushort at offset 70 already meets its two-byte alignment, so no padding comes before
	/// it.
	/// </summary>
	public ushort wDurability;	//耐久
	public byte cbCharacterLevel;	//需求等级
	public byte cbLevel;	//装等
	/// <summary>
	/// Pack 4 puts two padding bytes after cbLevel, so this uint starts at offset 76.
	/// </summary>
	public uint dwProfessionLimit;	//职业限制
	public byte cbPowerTrough;	//力量插槽
	public byte cbBrainsTrough;	//智力插槽
	public byte cbCriticalTrough;	//暴击插槽
	public byte cbAgileTrough;	//敏捷插槽
	public byte cbHitTrough;	//命中插槽
	public byte cbArmorTrough;	//护甲插槽
	public byte cbDodgeTrough;	//躲闪插槽
	public byte cbEnduranceTrough;	//续航插槽
	public byte cbPVPStrenghtTrough;	//PVP强度插槽
	public byte cbPVPTenacityTrough;	//PVP韧性插槽
	public byte bBind;	//是否绑定
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public byte[] gainCost;	//购买价格, 1字节类型 + 4字节数值
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public byte[] salePrice;	//出售价格, 1字节类型 + 4字节数值
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public byte[] effects;	//效果, 1字节类型 + 4字节数值
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szDescription;	//物品描述
	/// <summary>
	/// szDescription ends at offset 618, so two padding bytes align this uint to 620.
	/// </summary>
	public uint dwDuration;	//持续时间
	public uint dwMinDamage;	//最小伤害
	public uint dwMaxDamage;	//最大伤害
	public uint dwSpeed;	//速度
	public uint dwLife;	//生命
	public uint dwPower;	//力量
	public uint dwMethodInjury;	//法伤
	public uint dwIntelligence;	//智力
	public uint dwCrit;	//暴击
	public uint dwAgile;	//敏捷
	public uint dwHit;	//命中
	public uint dwArmor;	//护甲
	public uint dwDodge;	//躲闪
	public uint dwEndurance;	//续航
	public uint dwToughness;	//韧性
	public uint dwLceInjury;	//冰伤
	public uint dwFireInjury;	//火伤
	public uint dwWindLnjury;	//风伤
	public uint dwToLnjury;	//地伤
	public uint dwResistance;	//抗性
	public uint dwLceResistance;	//冰抗
	public uint dwFireResistance;	//火抗
	public uint dwWindResistance;	//风抗
	public uint dwToResistance;	//地抗
	public uint dwProficientIn;	//精通
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szAddition;	//附加说明
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
	public byte[] szExplain;	//说明
	public uint ImageId;	//图标ID
}
