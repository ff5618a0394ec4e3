/// <summary>
/// 建筑和清除CD用到的常量
/// </summary>
public class GameConstValue
{
    /// <summary>
    /// 战斗结束回到建筑实体（16）时恢复界面：ZhengZhan_Global攻打玩家后发给16的112
    /// </summary>
    public enum GAME_MSG
    {
        /// <summary>
        /// Entity 16 compares the incoming message number against this value, so it must stay 112.
        /// </summary>
        Game_Msg_SessionClosed = 112,
    }

    /// <summary>
    /// 清除CD的请求子命令（SUB_GR_CLEANCD）
    /// </summary>
    public enum SubCmd
    {
        CleanCd_CleanCd = (int)SUB_GR_CLEANCD.SUB_GR_CLEANCD,
    }

    /// <summary>
    /// 清除CD的错误码，源码里没有它们的值，取不冲突的值
    /// </summary>
    public enum CLEANCDMESSAGE
    {
        /// <summary>
        /// No code is 0, so a zero field is never read as an error.
        /// </summary>
        BYTES_MESSAGE_ERROR = 1,            //金币不足
        BYTES_MESSAGE_EQUATE_NO = 2,        //不需要清除CD
        BYTES_MESSAGE_ERROR_UNKOWN = 9,     //其它错误
    }
}
