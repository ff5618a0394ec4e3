/*
 * Wraps one unsigned 32-bit position value under default sequential layout.
 */
#region 礼包卡物品位置
public struct GiftCardItemPos
{
    public uint GiftCardPos;
}
#endregion
