/// <summary>
/// 界面导航消息：发给导航实体3000或界面刷新实体3001的消息号。
/// 帮助方法把 (int)nav 原样作为消息号，所以每个名字的值由它的用法决定：
/// 进入或退出看导航字典里的面板实际要做什么（名字和变量名有时是反的），刷新看3001的消息
/// </summary>
public enum NAVIGATION_MESSAGE
{
    //进入面板：导航实体3000 ViewNavigation_View_DefaultTag（同 (NAVIGATION_MESSAGE)0 进入场景）
    NAVIGATION_0 = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// Every member in this group equals 0, which is also default(NAVIGATION_MESSAGE), so an
    /// unassigned field or a cast of 0 compares equal to each of these names.
    /// </summary>
    ADD_BUTTOM = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// With this many names on one value, ToString and Enum.GetName for 0 may return any of them,
    /// so a log can print a different name from the one the code passed.
    /// </summary>
    APPEAR = MsgType.ViewNavigation_View_DefaultTag,
    BACK_VIEW = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// Names are case-sensitive, so BRINGIN, BringIn and bringIn can coexist. Enum.Parse with
    /// ignoreCase may match any of them but yields 0 either way.
    /// </summary>
    BRINGIN = MsgType.ViewNavigation_View_DefaultTag,    //带_BringIn进入
    BRINGIN_MSG = MsgType.ViewNavigation_View_DefaultTag,    //ViewNavigation.cs 带_DissMiss {59,57} 也是进入
    BUY_RESULT = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// Adding two of these names as keys to one dictionary throws on the second, because both keys
    /// are the same value.
    /// </summary>
    BringIn = MsgType.ViewNavigation_View_DefaultTag,
    COMMAND_1_CENTE_NAVIGATION_PKG_LOAD_MY_OWN = MsgType.ViewNavigation_View_DefaultTag,
    CREATE_VIEW = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// Comparisons see only the number: GO_VIEW == HIDDEN is true, so code cannot tell which name a
    /// value was made from.
    /// </summary>
    GO_VIEW = MsgType.ViewNavigation_View_DefaultTag,    //College 帮助带_DissMiss 打开帮助面板
    HIDDEN = MsgType.ViewNavigation_View_DefaultTag,    //Activity_Global 带_BringIn {活动面板}
    IN = MsgType.ViewNavigation_View_DefaultTag,
    INIT_BUTTOM_BACK = MsgType.ViewNavigation_View_DefaultTag,
    ITEM_SHUAXIN = MsgType.ViewNavigation_View_DefaultTag,
    MESSAGE_COMING = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_BRIGHTEN = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_BRINGIN = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_BRINGINSCREEN = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_BRING_IN = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_BringIn = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_FADE_IN = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_MESSAGE_BRINGIN = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// Enum.GetValues lists 0 once for each name in this group, so a loop over it repeats the same
    /// value many times.
    /// </summary>
    NAVIGATION_ONPAGE_SHOW = MsgType.ViewNavigation_View_DefaultTag,
    NAVIGATION_POPUP = MsgType.ViewNavigation_View_DefaultTag,
    NAV_APPEAR = MsgType.ViewNavigation_View_DefaultTag,
    NAV_APPEAR_BACK = MsgType.ViewNavigation_View_DefaultTag,
    NAV_BRINGIN = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// NAV_BRING_IN and NAV_BRINGIN differ only by an underscore and share 0, so either one may be
    /// written.
    /// </summary>
    NAV_BRING_IN = MsgType.ViewNavigation_View_DefaultTag,
    NEXT_NAVI = MsgType.ViewNavigation_View_DefaultTag,
    NOTIFY_OPEN = MsgType.ViewNavigation_View_DefaultTag,
    PANEL_IS_BRING_IN = MsgType.ViewNavigation_View_DefaultTag,
    PANEL_NAVBACK_OPEN = MsgType.ViewNavigation_View_DefaultTag,
    PANEL_NAV_OPEN = MsgType.ViewNavigation_View_DefaultTag,
    PRVIEWBUTTON = MsgType.ViewNavigation_View_DefaultTag,
    TOP_BLOCK = MsgType.ViewNavigation_View_DefaultTag,
    TO_INTER_PANEL = MsgType.ViewNavigation_View_DefaultTag,
    TO_INTER_VIEW = MsgType.ViewNavigation_View_DefaultTag,
    TYPE_BRINGIN = MsgType.ViewNavigation_View_DefaultTag,
    VIEW_ARENASAVE_SHOW = MsgType.ViewNavigation_View_DefaultTag,
    VIEW_BRINGIN = MsgType.ViewNavigation_View_DefaultTag,
    VIEW_BRINGIN_PKG = MsgType.ViewNavigation_View_DefaultTag,
    /// <summary>
    /// VIEW_CLOSE is 0 while VIEW_OPEN below is 1; anything that reads the value sees the numbers,
    /// not the names.
    /// </summary>
    VIEW_CLOSE = MsgType.ViewNavigation_View_DefaultTag,    //CreateName 带_BringIn {52} 打开聊天
    VIEW_NO_PACKAGE = MsgType.ViewNavigation_View_DefaultTag,
    VIEW_REVENUESAVE_OTHERBACK = MsgType.ViewNavigation_View_DefaultTag,
    VIEW_REVENUESAVE_SHOW = MsgType.ViewNavigation_View_DefaultTag,
    _NAVIGATION_LEFT = MsgType.ViewNavigation_View_DefaultTag,
    bringIn = MsgType.ViewNavigation_View_DefaultTag,
    open = MsgType.ViewNavigation_View_DefaultTag,    //Email 带_DissMiss 打开删除确认框 {55}
    /// <summary>
    /// openAndClose is 0 but openOrClose below is 1, so these near-identical names are different
    /// message numbers.
    /// </summary>
    openAndClose = MsgType.ViewNavigation_View_DefaultTag,

    //返回时进入面板（和_BringInBack一起用）：ViewNavigation_View_ShowTag
    NAVIGATION_BRINGINSCREEN_BACK = MsgType.ViewNavigation_View_ShowTag,

    //退出面板：ViewNavigation_RemoveAll_DefaultTag
    ADD_OTHRE_BUTTOM = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// Every member in this group is 1; changing MsgType.ViewNavigation_RemoveAll_DefaultTag moves
    /// all of them at once.
    /// </summary>
    BACKBUTTON = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    BOTTOM_BLOCK = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// A switch over this enum accepts one case per value, so using two names from this group as
    /// labels fails to compile.
    /// </summary>
    CLOSE_ALL_VIEW = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    COMMAND_4_CENTE_NAVIGATION_PKG_LOAD_ALL = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    DESTROY_VIEW = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    DISAPPEAR = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    DISMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    DISMISS_MSG = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    DISSMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    INIT_BUTTOM = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    LS_ALLDESTROY = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    MESSAGE_BACK = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// Each name here becomes the constant 1 at compile time, so nothing is looked up from MsgType
    /// at run time.
    /// </summary>
    MSG_NAVIGATION_ASSEMBLE_PACKET_HIDE_VIEW = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVICATECLSOE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_DISMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_DISMISSSCREEN = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_DISSMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_Dissmiss = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_FADE_OUT = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_MESSAGE_DISSMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_ONPAGE_HIDE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAVIGATION_POPDISMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAV_DEPOSITBOX_VIEWEQUIP = MsgType.ViewNavigation_RemoveAll_DefaultTag,    //换装备成功后关掉穿、脱装备面板 {17,18}
    NAV_DISMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAV_DISSMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    NAV_DISSMISS_BACK = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// OUT is 1 and IN above is 0.
    /// </summary>
    OUT = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    PANEL_IS_DISSMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,    //Activity 带_BringIn 的那处装的也是要退出的面板
    PANEL_NAVBACK_CLOSE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    PANEL_NAV_CLOSE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    POP_VIEW = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    TO_BACK_PANEL = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    TO_BACK_VIEW = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    TYPE_DISSGUISE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    VIEW_ARENASAVE_OTHERTALE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    VIEW_DISMISS = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    VIEW_DISMISS_PGK = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// VIEW_OPEN is 1 despite its name; comparing it with VIEW_CLOSE gives false, 1 against 0.
    /// </summary>
    VIEW_OPEN = MsgType.ViewNavigation_RemoveAll_DefaultTag,    //CreateName 带_DissMiss
    VIEW_REVENUESAVE_OTHERTALE = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    VIEW_REVENUESAVE_SHOWBACK = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    _NAVIGATION_LEFT_TOP = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    /// <summary>
    /// close and dimiss are 1, the same as BACKBUTTON and every other member of this group.
    /// </summary>
    close = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    dimiss = MsgType.ViewNavigation_RemoveAll_DefaultTag,
    openOrClose = MsgType.ViewNavigation_RemoveAll_DefaultTag,

    //返回时退出面板（和_DissMissBack一起用）：ViewNavigation_remove_OnlyPanel_DefaultTag
    CURRENT_NAVI = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,
    /// <summary>
    /// This group is 7 through MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag, the same as SHOW
    /// below, so SHOW == DissMissBack is true.
    /// </summary>
    DissMissBack = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,
    ITEM_QUEDING = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,
    /// <summary>
    /// NAVIGATION_DISMISSSCREEN_BACK is 7 while NAVIGATION_DISMISSSCREEN is 1, so the _BACK suffix
    /// changes the number.
    /// </summary>
    NAVIGATION_DISMISSSCREEN_BACK = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,
    NAVIGATION_MESSAGE_DISMISS_BACK = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,

    //初始化单选按钮组：ViewNavigation_RadioInit_DefaultTag
    BREADCRUMBS_WORK_VIEW = MsgType.ViewNavigation_RadioInit_DefaultTag,
    /// <summary>
    /// This group is 4 through ViewNavigation_RadioInit_DefaultTag; Enum.IsDefined for 4 is true
    /// through any of these names.
    /// </summary>
    INITGAME = MsgType.ViewNavigation_RadioInit_DefaultTag,
    INITRADIO_MSG = MsgType.ViewNavigation_RadioInit_DefaultTag,
    INIT_RADIO = MsgType.ViewNavigation_RadioInit_DefaultTag,
    MESG_INTO_COLLEGE = MsgType.ViewNavigation_RadioInit_DefaultTag,
    NAVIGATION_MESSAGE_GET_PANEL_OPEN = MsgType.ViewNavigation_RadioInit_DefaultTag,
    NAV_CHANGE_RADIO_MAPPING = MsgType.ViewNavigation_RadioInit_DefaultTag,
    NAV_SPECTAIL_3 = MsgType.ViewNavigation_RadioInit_DefaultTag,
    /// <summary>
    /// ONE is 4, not 1, because its value comes from the radio-init tag and not from its name.
    /// </summary>
    ONE = MsgType.ViewNavigation_RadioInit_DefaultTag,
    PAGE_MESSAGE = MsgType.ViewNavigation_RadioInit_DefaultTag,
    PANEL_NAV_RADIO = MsgType.ViewNavigation_RadioInit_DefaultTag,
    SELECT = MsgType.ViewNavigation_RadioInit_DefaultTag,

    //刷新界面：界面刷新实体3001 UpdataUI（同 (NAVIGATION_MESSAGE)6）
    NAVIGATION_6 = (int)EnumMessageType.UpdataUI,
    /// <summary>
    /// This group takes its number from EnumMessageType.UpdataUI rather than MsgType, so if that
    /// value equals a MsgType tag, these names share that group's number.
    /// </summary>
    CHAT_DISMISS = (int)EnumMessageType.UpdataUI,
    CMD_HAS_GETALWARDS = (int)EnumMessageType.UpdataUI,
    DATA = (int)EnumMessageType.UpdataUI,
    GET_CHAT_INFO_MESSAGE = (int)EnumMessageType.UpdataUI,
    GO_TO_FOODPRICECHG = (int)EnumMessageType.UpdataUI,
    GR_USER_INSURE_ITEM = (int)EnumMessageType.UpdataUI,
    GUIDE_MESSAGE = (int)EnumMessageType.UpdataUI,
    ITEM_PROCESS_TERMINATE = (int)EnumMessageType.UpdataUI,
    LOOKATTRIBUTEDETAIL = (int)EnumMessageType.UpdataUI,
    MESG_INTO_FORGEUI = (int)EnumMessageType.UpdataUI,
    /// <summary>
    /// MSG_UPDATA_SYS_GUIZU2 and GUIZU3 share UpdataUI, so the digit in the name does not change
    /// the number sent.
    /// </summary>
    MSG_UPDATA_HALL_DATE = (int)EnumMessageType.UpdataUI,
    MSG_UPDATA_SYS_GUANZHI5 = (int)EnumMessageType.UpdataUI,
    MSG_UPDATA_SYS_GUIZU2 = (int)EnumMessageType.UpdataUI,
    MSG_UPDATA_SYS_GUIZU3 = (int)EnumMessageType.UpdataUI,
    MSG_UPDATA_SYS_RENWU3 = (int)EnumMessageType.UpdataUI,
    NAVIGATION_MESSAGE_GET_PROPERTY = (int)EnumMessageType.UpdataUI,
    NAVIGATION_MESSAGE_UPDATA_SUCESS = (int)EnumMessageType.UpdataUI,
    NAVIGATION_REQUEST = (int)EnumMessageType.UpdataUI,
    NAVIGATION_SUBING = (int)EnumMessageType.UpdataUI,
    NAVIGATION_UPDATE_DATA = (int)EnumMessageType.UpdataUI,
    NAVIGATION_UPDATE_LIST = (int)EnumMessageType.UpdataUI,
    NAV_BTSL_ENABLED = (int)EnumMessageType.UpdataUI,
    NAV_CONVMING_LIST = (int)EnumMessageType.UpdataUI,
    /// <summary>
    /// NOTIFY_GOLD, TRADE, UI and the rest of this group are interchangeable at run time because
    /// they share one value.
    /// </summary>
    NOTIFY_GOLD = (int)EnumMessageType.UpdataUI,
    NOTIFY_RESUME = (int)EnumMessageType.UpdataUI,
    QUETION_MESSAGE = (int)EnumMessageType.UpdataUI,
    TRADE = (int)EnumMessageType.UpdataUI,
    Toggle = (int)EnumMessageType.UpdataUI,
    Trian = (int)EnumMessageType.UpdataUI,
    UI = (int)EnumMessageType.UpdataUI,
    UPDATAITEM = (int)EnumMessageType.UpdataUI,
    UPDATA_PANELMANAGER = (int)EnumMessageType.UpdataUI,
    UPDATA_VIEW_ITEM_NAVIGATION = (int)EnumMessageType.UpdataUI,
    UPDATE_VIEW_ITEM = (int)EnumMessageType.UpdataUI,
    VIEW = (int)EnumMessageType.UpdataUI,
    VIEW_AND_DO = (int)EnumMessageType.UpdataUI,
    _NAVIGATION_BUILDING_UPDATE = (int)EnumMessageType.UpdataUI,
    toggleBack = (int)EnumMessageType.UpdataUI,
    updataView = (int)EnumMessageType.UpdataUI,

    //只刷新数据：SaveUI（同 (NAVIGATION_MESSAGE)7；Charts_Global先发6、以后发7，Fruition_Global同样）
    CMD_GETALWARDS = (int)EnumMessageType.SaveUI,
    UPDATE_TALK_MSG = (int)EnumMessageType.SaveUI,    //CreateName 聊天标签：只按所选标签重列（UpdataUI 的 ViewUpdateTalk 会把标签拨回"全部"）

    //同一个名字既导航又刷新：OPEN 进入面板(RevenueSave刷新、SystemShop进入)只能是6，
    //SHOW 退出面板(Activity_Global)又刷新(SystemShop)只能是7
    OPEN = MsgType.ViewNavigation_View_ShowTag,
    /// <summary>
    /// SHOW is fixed to 7 through MsgType, equal to DissMissBack and the rest of the return-exit
    /// group.
    /// </summary>
    SHOW = MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag,

    //刷新国家，UpdateViewUserContry 发 UpdataUserContry
    NAVIGATION_USER_CONTRY = (int)EnumMessageType.UpdataUserContry,
    //TongYong的界面类型，TongYong.initArray 的 case 31
    LS_ARMY_FIGHT = 31,
}
