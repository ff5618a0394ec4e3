/// <summary>
/// 活动框（247）、活动奖励（248）和转盘（252）的消息
/// </summary>
public enum MESSAGE_TYPES
{
    /// <summary>
    /// All six values are distinct, so a received number casts to exactly one name. An unlisted
    /// number still casts but equals no member.
    /// </summary>
    MESSAGE_TYPES_BAIFANG = 1,
    //ZhuanPan_State.cs发247/2
    MESSAGE_TYPES_HIDE = 2,
    //ZhuanPan_Global的3：用缓存的积分信息刷新转盘
    MESSAGE_TYPES_ZHUANPAN = 3,

    //以下是ZhengZhan_Global转发给247/248的战斗子命令
    MESSAGE_TYPES_XIULIANSHI = 146,
    MESSAGE_TYPES_haoyoujiangli = 162,
    MESSAGE_TYPES_huodongzhong = 165,
    MESSAGE_TYPES_HUODONGJIANGLI = 166,
    MESSAGE_TYPES_huodongNOK = 167,
    MESSAGE_TYPES_HUODONGOK = 168,
}
