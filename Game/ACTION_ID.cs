/// <summary>
/// 战斗服务器（主命令230）的请求子命令（SUB_GR_BATTLE），由ZhengZhan_Global转发的回复确定
/// </summary>
public enum ACTION_ID
{
    /// <summary>
    /// Only this member is a fixed literal; the others take their numbers from SUB_GR_BATTLE, so
    /// renumbering that enum never moves this one.
    /// </summary>
    ACTION_ID_CMD_CHANGED = 23,
    //回复146(查看积分)
    ACTION_ID_CMD_SEEIFT = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_SEEGIFTPOINT,
    //回复162(查看今日有没有赠送)
    ACTION_ID_GETTOPNEWGIFT = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_SeeFriendGift,
    //回复165/166(活动奖励元宝)
    ACTION_ID_NEWACTION = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_SeeACTGift2,
    //回复167/168(领取元宝)
    ACTION_ID_HUODONGJIANGLI = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_GetACTGift2,
}
