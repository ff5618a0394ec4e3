/// <summary>
/// 征战：战斗类型
/// </summary>
public partial class Zhengzhan
{
    /// <summary>
    /// 当前战斗从哪里发起，决定战报返回后发给哪个界面（ZhengZhan_Global 112/132，View_Result_Bg，FanPai）。
    /// 在Zhengzhan里面声明，因为Zhengzhan.cs的warType字段和Email_Global的Zhengzhan.WarType.X都要用到这个类型；
    /// 其它地方写的WarType.X是WarType.cs里的同名常量。没有地方用到具体数值，按顺序排列
    /// </summary>
    public enum WarType
    {
        /// <summary>
        /// The values are implicitly 0-7. Inserting a member shifts the rest, and WarType.cs
        /// constants follow by name.
        /// </summary>
        Single,                 //小关卡进攻（JinGongLue）
        More,                   //小关卡组队（JinGongLue）
        SeeZhanBao,             //个人赛看战报（GeRenSai）
        Tiaozhan,               //个人赛挑战（GeRenSai）
        SeeGongLue,             //看攻略（Gonglue）
        AttackUser,             //攻击世界上的玩家（BuildingLevelUp）
        Email_See_ChiBiTeam,    //邮件看赤壁组队战报（Email）
        Email_See_GongCheng,    //邮件看攻城战报（Email）
    }
}
