/// <summary>
/// 面板类型（ViewType的面板ID）：单选初始化的默认面板，和各界面导航数组里的面板
/// </summary>
public enum PANEL_MGR_TYPE
{
    //单选初始化（ViewInitRadio）：选中的按钮由ViewNavigation_Global的switch决定
    PANEL_JINENG = (int)ViewType.JiNeng,
    /// <summary>
    /// PMT_SECOND has the same value as PANEL_JINENG. C# allows duplicate enum values, but a switch
    /// cannot list both as cases, and ToString on that value may return either name.
    /// </summary>
    PMT_SECOND = (int)ViewType.JiNeng,               //TaskRemind_SkillTwoState随后进入技能页 initNavigationBackArray(0)
    PANEL_TIANFU = (int)ViewType.TianFu,
    PANEL_ZHUANSHU = (int)ViewType.Zhuan_Shu,        //也作3001的刷新类型（College）
    WU_PIN_PANEL = (int)ViewType.Wu_Pin,             //ViewNavigation.cs 物品页 {8,15,12}
    ZUANG_BEI_PANEL = (int)ViewType.Zhuang_Bei,      //装备页 {9,15,12,16}
    /// <summary>
    /// TWO equals PNLMGRT_HROLE0106 and PANEL_MGR_TYPE_SPEC equals PNLMGRT_HROLE0105, so the radio
    /// defaults and the Repute array name the same panels.
    /// </summary>
    TWO = (int)ViewType.ZhengShui,                   //RevenueSave是建筑单选的0号
    PANEL_MGR_TYPE_SPEC = (int)ViewType.GuanZhi,     //GovmentSave是建筑单选的1号
    PNLMGRT_REPUTE = (int)ViewType.ShengWang,        //Repute是建筑单选的2号
    PANEL_MGR_TYPE_TASK = (int)ViewType.Task_Main,   //TaskInfo是任务单选的0号
    PanelMgr_DayJob = (int)ViewType.Task_Day,        //DayJob进入 {22,15,20}，也作3001的刷新类型
    EMAIL_SHOUJIANXIANG = (int)ViewType.Email_System,
    clusterSericeMouth = (int)ViewType.CustomerServiceNavigation,    //客服单选的0号（Email.radioForServiceNavigation）
    PANEL_ARENA_SAVE = (int)ViewType.Xiu_Lian,       //ArenaSave进入 {10,15,16}，没有对应的单选按钮
    PNLMGR_CHARTS_PVP = (int)ViewType.Charts,        //Charts进入 {25,24}，没有对应的单选按钮

    //Repute的导航数组，和Glorys的 {54,14,11,13}、退出 {4,5,3}、返回 {1} 一一对应
    PNLMGRT_WINGET = (int)ViewType.JianZhu_Bg,
    PNLMGRT_TOP0101 = (int)ViewType.JianZhu_GuanDi,
    PNLMGRT_BROADCAST0202 = (int)ViewType.JianZhu_Bg_Tree,
    PNLMGRT_HROLE0105 = (int)ViewType.GuanZhi,
    PNLMGRT_HROLE0106 = (int)ViewType.ZhengShui,
    PNLMGRT_FORWARDRECORD8 = (int)ViewType.GlorysPanel,
    /// <summary>
    /// PNLMGRT_HROLE0001, PNLMGRT_MAIN and TYPE_MAIN_SCENE all equal ViewType.Primary, so comparing
    /// against any of them matches the main panel.
    /// </summary>
    PNLMGRT_HROLE0001 = (int)ViewType.Primary,       //从主界面进入的界面都退出 {1}
    PNLMGRT_MAIN = (int)ViewType.Primary,

    //Activity的导航数组
    TYPE_ACTIVITY_MGR = (int)ViewType.Activity_DayNormal,    //刷新类型 {47}
    TYPE_MAIN_SCENE = (int)ViewType.Primary,
    TYPE_FIND_OLD_FRIEND = (int)ViewType.Shop,       //同SystemShop进入 {48,15}，刷新类型 {48}
    /// <summary>
    /// This is the same value as NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER.
    /// </summary>
    TYPE_BACKGROUND = (int)ViewType.Magic_UnActived,
    //切到活动页时关掉任务书，同TaskRemind退出 {22,21,15,20}（三个的先后没有依据）
    TYPE_BOX_MAP = (int)ViewType.Task_Navigation,
    /// <summary>
    /// TYPE_BOX_MAIN equals PANEL_MGR_TYPE_TASK, and PANEL_MGR_TYPE_BOX_ESC equals PanelMgr_DayJob.
    /// This lets the activity exit set reuse the task panel IDs.
    /// </summary>
    TYPE_BOX_MAIN = (int)ViewType.Task_Main,
    PANEL_MGR_TYPE_BOX_ESC = (int)ViewType.Task_Day,
    //炼造：和世界地图同一个开启条件(主线>8)，刷新类型 {30}；同 {30,31}
    TYPE_BUILT_ALTAR = (int)ViewType.World,
    TYPE_BUILT_BACKGROUND = (int)ViewType.World_Back,

    //个人赛的界面类型：同 GeRenSaiBtnListener 的 panelType = 17
    TYPE_OF_GAME_PLAY_GERENSAI = 17,
    //对话框类型，对话实体不看它：同 dialogue(100, ...)
    PanelMgr_User = 100,
}
