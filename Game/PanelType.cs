/// <summary>
/// 物品（ItemSave）的界面类型：出售；源码里没有值，和HeadCheckoutPanel、PANEL_ITEM_TYPE不同
/// </summary>
public class PanelType
{
    public const int PanelType_Sell = 5;
}
