#region 宝石类型 GEMINLA_TYPE
public enum GEMINLA_TYPE
{
	/// <summary>
	/// Values 0 to 9 fixed explicitly.
	/// </summary>
	LIIANG	= 0,	//力量
	ZHILI	= 1,	//智力
	BAOJI	= 2,	//暴击
	MINJIE	= 3,	//敏捷
	MINGZHONG=4,	//命中
	HUJIA   = 5,	//护甲
	DUOSHAN	= 6,	//躲闪
	XUHANG	= 7,	//虚慌
	PVPQIANGDU	= 8,	//强度
	PVPRENXING	= 9		//韧性
};
#endregion 宝石类型 GEMINLA_TYPE
