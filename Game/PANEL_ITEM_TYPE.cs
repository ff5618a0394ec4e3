/// <summary>
/// 物品（ItemSave）的界面类型：活动的集结号令进入物品页；源码里没有值，和HeadCheckoutPanel、PanelType不同
/// </summary>
public enum PANEL_ITEM_TYPE
{
    TYPE_ITEM_SAVE = 4,
}
