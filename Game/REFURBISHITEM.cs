/// <summary>
/// 粮食买卖后刷新的界面数据
/// </summary>
public enum REFURBISHITEM
{
    UPDATE = (int)EnumClientDataType.FoodPrice,  //粮价面板，FoodPriceChange发 {28}
}
