/// <summary>
/// 战斗结果界面（View_Result_Bg.panelType）的去向，只需互不相同；0留给未设置
/// </summary>
public enum TeachStep
{
    /// <summary>
    /// Starts at 1 because a panelType left at 0 means unset.
    /// </summary>
    RePlayCorp = 1,         //重播
    BackChengShi = 2,       //返回城市
    ZhaomuChengyuan = 3,    //新手引导：招募程远志
}
