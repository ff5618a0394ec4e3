#region 批量食物价格
public struct FoodPrice
{
    /// <summary>
    /// UI price values, not a wire layout.
    /// </summary>
    public int Normal;//普通
    public int Hei;//超市
    public int Sell;//出售
}
#endregion
