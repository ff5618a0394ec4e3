/// <summary>
/// 模拟战斗的消息，以及战斗回放各实体之间的消息
/// </summary>
public enum MESSAGE_TYPE
{
    /// <summary>
    /// The value 1 is reused below by MSG_SEND_SANDRESULT, so a switch over this enum can list only
    /// one of the two.
    /// </summary>
    MSG_SIMULATE_AT_MESSAGE = 1,
    MSG_ACTORTOATTACK = 2,
    MSG_TARGETTOATTACK = 3,
    MSG_SIMULATE_SECONDE_SECTION = 4,
    MSG_CONSISTENTFOR = 5,
    MSG_SENDNEXTFORSKILL = 6,

    //FoodSell、ItemBy发送到服务器：网络实体1001，消息2000
    Msg_Package = 1001,
    /// <summary>
    /// 2000 matches MSG_OBJ.ENTITY_DEFAULT and MsgType.TO_SEND_SERVER_4004.
    /// </summary>
    MSG_GR_BAG = 2000,

    //SkillsMgr发给被动技能实体(PsvSkillMgr_Global)，附带类型4
    MSG_PALYER_END_AMIN = Msg.MSG_PSVSKILLRECEIVED,
    MSG_RETURN_PLAYER_IDLE = (int)Behavior.BEHAVIOR_PSVSKILLBUFFERSEND,
    //SkillsMgr告诉战斗工厂(2006)技能播放完毕
    MSG_FIGHT_END = (int)MATCHINES_ID.FIGHT_FACTORY,
    /// <summary>
    /// Takes 501 from Msg.MSG_FIGHTSKILLRECEIVED, so renumbering that constant renumbers this
    /// message.
    /// </summary>
    MSG_RETUR_PLAYERS_STATUS = Msg.MSG_FIGHTSKILLRECEIVED,
    //SkillsMgr(2002)：FightFactoryMgr.ToNext第1列的"sand"发20
    MSG_RUN_SKILLS_FIGHT = 20,

    //官邸20级：与发给新手引导(618)的1相同的调用
    Msg_PlayAnimForWorld = 618,
    //试炼谷升级后发999给建筑实体(16)，即SUB_GR_BUILDING_UPDATE
    Msg_ViewUpdateTxg = 16,

    //View_Fight(239)：ZhengZhan_Global发12(副本ID)、13、14，FanPai和View_Result_Bg发16、17(2秒后)
    MSG_CREAT_WILD_MON_BOSS = 12,
    MSG_CREAT_PLAYER = 13,
    MSG_CREAT_WILD_MON = 14,
    /// <summary>
    /// 16 is also Msg_ViewUpdateTxg, so converting 16 to a name may give either one.
    /// </summary>
    MSG_CREAT_DIE = 16,
    MSG_CREAT_FINISHDIZZ = 17,
    //View_Fight(239)，源码里没有发送者，取一个不冲突的值
    MSG_CREAT_UPGRAGE = 15,

    //View_Single(240)只处理这一个消息，取一个值
    MSG_SEND_SANDRESULT = 1,
    //View_Single把胜负发给View_Result_Bg(242)的11
    MSG_SIMULATE_SUGTHING = 242,
}
