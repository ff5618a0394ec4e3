#region 查看玩家属性
public enum LOOK_USER_ATTRIBUTE
{
	/// <summary>
	/// Implicit values run from 0 for Li_Liang to 13 for Ren_Xing. Reordering the members changes
	/// every index.
	/// </summary>
	Li_Liang,	//	（力量）1.攻击力+系数
	Zhi_Li,		//	（智力）1.攻击力+系数
	Wu_Shang, 	//  （物伤）1.HP+ , 盾初始化+
	Fa_Shang, 	//  （法伤）1.HP+ , 盾初始化+
	Jing_Zhun, 	//  （精准）1.命中+
	Bao_Ji, 	//  （暴击）出手速度+
	Su_Du, 		//  （速度）1.攻速+
	Xu_Hang, 	//  （虚行）出手速度+
	Hu_Jia, 	//  （护甲）1.防御力+系数
	Kang_Xing, 	//  （抗性）1.防御力+系数
	Shan_Bi, 	//  （闪避）1.闪避流程的计算
	Jing_Tong, 	//  （精通）1.吸血
	Qiang_Du, 	//  （强度）1.PVP 伤害加成永久
	Ren_Xing, 	//  （韧性）1.PVP 伤害减免永久
}
#endregion  查看玩家属性
