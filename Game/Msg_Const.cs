/// <summary>
/// 战斗回放的实体ID和消息号，以及活动（117）的回复
/// </summary>
public class Msg
{
    /// <summary>
    /// 活动的通知，源码里没有发送者，取不冲突的值
    /// </summary>
    public enum UCM_CTSNOTIFY
    {
        Notify = 1,
        GetResult = 2,
    }

    /// <summary>
    /// 活动的服务器回复（SUB_GR_ACTIVITY）
    /// </summary>
    public enum GR_CGUSERR
    {
        /// <summary>
        /// The values come from SUB_GR_ACTIVITY, so a received subcommand casts straight to its
        /// member.
        /// </summary>
        ACTIVE_POINTS = (int)SUB_GR_ACTIVITY.SUB_GR_ACTIVITY_SUCCESS,
        ACTIVE_ERROT = (int)SUB_GR_ACTIVITY.SUB_GR_ACTIVITY_FAILD,
        ACTIVITY_DATA = (int)SUB_GR_ACTIVITY.SUB_GR_ACTIVITY_SAVE,
    }

    //战斗工厂(2006)：ActorsMgr、SkillsMgr、EffectsMgr的完成消息，源码里没有它们的值，取不冲突的值
    public const int MSG_FIGHTACTORRECEIVED = 500;
    /// <summary>
    /// 500 to 504 run in sequence. 501 also sets MESSAGE_TYPE.MSG_RETUR_PLAYERS_STATUS and 504 sets
    /// MessageType.MsgLoadScene, so changing either moves those too.
    /// </summary>
    public const int MSG_FIGHTSKILLRECEIVED = 501;
    public const int MSG_FIGHTEFFECTRECEIVED = 502;
    //BufferMgr_Ing发2006/503
    public const int MSG_FIGHTOTHERRECEIVED = 503;
    //View_Fight快速退出，源码里没有它的值
    public const int MSG_FIGHTEND = 504;
    //View_Result_Bg重播时发18
    public const int MSG_FIGHTSTATESEND = 18;
    //ZhengZhan_Global发2006/112、2006/132，IniAssetBundle的112、132
    public const int MSG_PASSMAXFIGHTSEND = 112;
    /// <summary>
    /// 132 pairs with MSG_PASSMAXFIGHTSEND (112), which also equals MessageType.GONGLUE and
    /// GoTo_Des, so a logged 112 alone does not show which was meant.
    /// </summary>
    public const int MSG_PASSMAXXIANGUIFIGHTSEND = 132;

    //单人结果给View_Single(240)，多人结果给View_More(241)
    public const int MSG_CREATEPARTICLESUCCESS = 240;
    public const int MSG_CREATEPARTICLESEND = 241;
    //被动技能和BUFFER实体的ID（constData.cs的MATCHINES_ID）
    public const int MSG_PSVSKILLRECEIVED = (int)MATCHINES_ID.PSVSKILL;
    /// <summary>
    /// Both track MATCHINES_ID. MSG_PSVSKILLRECEIVED also feeds MESSAGE_TYPE.MSG_PALYER_END_AMIN,
    /// so a change to MATCHINES_ID.PSVSKILL moves that member as well.
    /// </summary>
    public const int MSG_BUFFERRECEIVED = (int)MATCHINES_ID.BUFFER;
}
