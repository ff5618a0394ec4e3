/// <summary>
/// 战斗类型：Zhengzhan.WarType的常量，给写WarType.X的地方用（Zhengzhan.warType = WarType.AttackUser，case WarType.Single:）。
/// 类型本身在Zhengzhan里面，因为Zhengzhan.cs里的warType字段的类型名WarType在Zhengzhan内部找到的是它的嵌套类型
/// </summary>
public static class WarType
{
    /// <summary>
    /// Each const copies the nested enum member of the same name, so WarType.X and
    /// Zhengzhan.WarType.X compare equal; a member added to the nested enum needs its own line here
    /// before WarType.X can name it.
    /// </summary>
    public const Zhengzhan.WarType Single = Zhengzhan.WarType.Single;
    public const Zhengzhan.WarType More = Zhengzhan.WarType.More;
    public const Zhengzhan.WarType SeeZhanBao = Zhengzhan.WarType.SeeZhanBao;
    public const Zhengzhan.WarType Tiaozhan = Zhengzhan.WarType.Tiaozhan;
    public const Zhengzhan.WarType SeeGongLue = Zhengzhan.WarType.SeeGongLue;
    public const Zhengzhan.WarType AttackUser = Zhengzhan.WarType.AttackUser;
    public const Zhengzhan.WarType Email_See_ChiBiTeam = Zhengzhan.WarType.Email_See_ChiBiTeam;
    public const Zhengzhan.WarType Email_See_GongCheng = Zhengzhan.WarType.Email_See_GongCheng;
}
