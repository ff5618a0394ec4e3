/// <summary>
/// 消息类型。Msg_Request_Intro_Fight是网络实体1001；其余是各界面处理的消息号
/// </summary>
public enum MessageType
{
    Msg_Request_Intro_Fight = 1001,
    //BagSpace发送到服务器：网络实体1001，消息2000
    MSG_CLIENT_REQUEST = Msg_Request_Intro_Fight,
    MSG_CLIENT_HANDLE_THREAD = 2000,

    //GeRenSai(237)：ZhengZhan_Global转发133、112、177
    Msg_DataFromNet = 133,
    /// <summary>
    /// GoTo_Des and GONGLUE are both 112, so a switch over this enum can hold only one of them.
    /// </summary>
    GoTo_Des = 112,
    Msg_SendMes = 177,

    //Gonglue(243)：ZhengZhan_Global转发112、138；JinGongLue(236)也收112
    GONGLUE = 112,
    STR2INT = 138,
    //Gonglue(243)，源码里没有发送者，取一个不冲突的值
    JINLUE = 1,

    //JinGongLue(236)：ZZXiao发2(XiaoData)，TongYong.cs发22
    STR_INFO = 2,
    /// <summary>
    /// 22 also sets MAIN_ACTION.GONGLUE_BACK.
    /// </summary>
    BTNADDLINSTER = 22,

    //View_Fight快速退出发给战斗工厂(2006)的战斗结束
    MsgLoadScene = Msg.MSG_FIGHTEND,

    //ZZDa(232)：ZhengZhan_Global转发0(开启的副本数)、3(关卡星级)
    MsgDaGuanKa = 0,
    /// <summary>
    /// MsgDaGuanKa is 0, the enum's default, so an unset MessageType equals it.
    /// </summary>
    MsmXiaoGuanKa = 3,

    //ZZXiao(233)：ViewNavigation.cs发19，ZhengZhan_Global转发145
    Msg_OpenNewCtrl = 19,
    SC_USER_HPMP = 145,
    //ZZXiao(233)的DaToXiao，只有ZZDa发送，取一个不冲突的值
    INIT = 1,
    /// <summary>
    /// JINLUE, INIT and MsgXiaoGuanKa are all 1.
    /// </summary>
    MsgXiaoGuanKa = INIT,
}
