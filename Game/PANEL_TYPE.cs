/// <summary>
/// 攻略（Gonglue）和进攻略（JinGongLue）的界面类型，只在各自的switch里比较；
/// 源码里没有值，取不为默认值0、互不相同的值
/// </summary>
public class PANEL_TYPE
{
    /// <summary>
    /// The values must stay distinct and nonzero, or two switch cases would collide.
    /// </summary>
    public const int JIN_PANEL = 1;
    public const int GLL_PANEL = 2;
    public const int CGL_PANEL = 3;
    public const int ZBZB_PANEL = 4;
}
