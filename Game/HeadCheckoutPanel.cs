/// <summary>
/// 物品（ItemSave）的界面类型：建筑返回按钮按它回到物品页或装备页；
/// 源码里没有值，取不为0、和其他物品界面类型不同的值
/// </summary>
public class HeadCheckoutPanel
{
    /// <summary>
    /// ItemSave.ViewItemSave assigns 1 for the item page and 3 for the equipment page.
    /// </summary>
    public const int LeftScene_ItemWuPin_Save = 1;
    public const int LeftScene_ZhuangBeiWuPin = 2;
    public const int LeftScene_ZhuangBeiZhuangBei = 3;
}
