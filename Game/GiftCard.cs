public struct GiftCard
{
    //礼包卡类型
    public byte GiftType;
    //礼包卡物品数量
    public uint GiftNum;
}
