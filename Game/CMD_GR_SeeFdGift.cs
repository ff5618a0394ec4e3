using System;
#region 为好友ahih的信息
public struct CMD_GR_SeeFdGift
{
/// <summary>
/// Default sequential layout: seven uints (28) then three bytes, padded to 32 bytes.
/// </summary>
public UInt32 UserId;//好友ID
    public UInt32 Silver;//可领取银票
    public UInt32 Food;//可领取干粮
    public UInt32 Mana;//可领取法力
    public UInt32 Energy;//可领取精力
    public UInt32 Glory;//可领取声望

	/// <summary>
	/// Gold comes after Glory here, so field order differs from DB_GR_GetActGiftBack.
	/// </summary>
	public UInt32 Gold;//可领取爆点;
    public UInt32 ItmId;//可领取的额物品id
    public byte ItmPos;//物品位置IDó
    public byte AlreadyGet;//领取了的赠送物品
    public byte HaveFd;//已经有了的赠送物品
}
#endregion
