/// <summary>
/// 实体ID，也是发给服务器的主命令；源码里没有值，取没有用过的ID
/// </summary>
public enum NAVIGATIONMENTITYID
{
    /// <summary>
    /// These double as server main commands and must not clash with other entity IDs.
    /// </summary>
    NAVIGATION_BUY_ITEM = 113,      //ItemBy
    NAVIGATION_FOOD_SELL = 114,     //FoodSell
}
