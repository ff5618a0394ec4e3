/// <summary>
/// 征战界面的面板ID（ViewType）。数值与别处字面量面板数组里同一个面板的ID相同
/// </summary>
public class PACKAGE
{
    //征战背景：View_Result_Bg战后带回{59,57}
    public const int ZHENZHANG_PACKAGE = 57;
    //小关卡列表
    public const int CTIAO = 59;
    //进攻/攻略面板：ZZXiao选关卡带入60，TongYong取消时带回60
    public const int JIN_PACK = 60;
    //组队：CreateDuWu与DuiWuInfo在61/62之间切换，DuiWuInfo开战时移除{62,64,57}
    public const int ORDI = 61;
    /// <summary>
    /// 64 is one of the IDs in the removal set noted above. Being const, it compiles to the literal
    /// 64, so it stays interchangeable with the bare 64 written in other panel arrays.
    /// </summary>
    public const int PERSUSER = 64;
    //战斗画面：DuiWuInfo开战时带入65
    public const int FIGHTBEFOR_PACKAGE = 65;
    //攻略面板：源码里没有它的数值，只能是ViewNavigation_Global里攻略面板的ID。
    //不用const，ViewType还没有时只在这里报错
    public static readonly int GONGLUE_PACK = (int)ViewType.ZhengZhanGongLue;
}
