/// <summary>
/// 卖粮的请求子命令（SUB_GR_FOODSELL）
/// </summary>
public enum SUBCMD
{
    SUB_GR_FOOD_SELL = (int)SUB_GR_FOODSELL.SUB_GR_FOODSELL,
}
