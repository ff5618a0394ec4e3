/// <summary>
/// 买粮的集团（CMD_GR_FoodBuy.isBlackMarket "是否是黑市"）
/// </summary>
public enum FOOD_BUY_TEAM
{
    NOMAL = 0,          //普通集团
    BMZ_FOOD = 1,       //黑市
}
