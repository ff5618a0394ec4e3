/// <summary>
/// 面板ID：导航实体3000按这个ID进入和退出面板。
/// 值是各界面导航数组（和3001刷新数组）里写成数字的同一个面板；
/// 标“次序”的源码里没有数字，取导航switch里相邻面板之间空着的值
/// </summary>
public enum ViewType
{
    /// <summary>
    /// VIEW_STATE_NAME.ViewLobby takes this value, so returning to the lobby enters panel 1.
    /// </summary>
    Primary = 1,                //主界面
    Level = 2,                  //升级面板，从升级面板进入的界面都退出2
    GuanZhi = 3,
    ZhengShui = 4,
    ShengWang = 5,
    TianFu = 6,                 //次序
    JiNeng = 7,                 //次序
    Wu_Pin = 8,
    Zhuang_Bei = 9,
    Xiu_Lian = 10,
    JianZhu_GuanDi = 11,        //建筑导航条
    Magic_Navigation = 12,      //魔法书导航条
    JianZhu_Bg_Tree = 13,
    JianZhu_Bg = 14,
    Magic_UnActived = 15,       //魔法书背景
    Magic_Actived = 16,
    Wear_Equip = 17,
    Doff_Equip = 18,
    Zhuan_Shu = 19,             //次序
    Task_Navigation = 20,
    Task_Main = 21,
    Task_Day = 22,
    Task_Remind = 23,
    Charts_Navigation = 24,
    Charts = 25,
    GongGao = 26,
    Gift = 27,
    Food = 28,
    MoFa = 29,
    World = 30,
    World_Back = 31,
    World_Duihua = 32,          //次序
    Dialogue = 33,
    AreaCity = 34,
    Email_System = 35,
    Email_Friends = 36,
    Email_ReSend = 37,
    Email_Write = 38,
    /// <summary>
    /// Numbers 39 to 41 are unused; subCMD_RESPONSE.SUB_GR_RESPONSE_BUILD_WINDOW repeats 42 as a
    /// literal, so changing this value means changing it there too.
    /// </summary>
    JianZhu_Duilie = 42,        //建造队列
    World_Duihua_Select = 43,
    Mubiao = 44,
    Attribute = 45,             //次序
    /// <summary>
    /// 46 is unused between Attribute and here.
    /// </summary>
    Activity_DayNormal = 47,
    Shop = 48,
    LookUser = 49,
    EqLvUp = 50,
    Select_Occ = 51,
    LiaoTian = 52,
    Fruition = 53,
    GlorysPanel = 54,
    /// <summary>
    /// CityScene builds this dialog's panel, its enter button and its text under fixed object
    /// paths.
    /// </summary>
    CommonDialogue = 55,        //通用确认对话框
    LookUserAttribute = 56,
    ZhengZhan_Bg = 57,
    ZhengZhan_Da = 58,
    ZhengZhan_Xiao = 59,
    JingGong_GongLue = 60,
    ZhengZhan_Create_DuiWu = 61,
    ZhengZhan_DuiWu_Info = 62,
    GeRenSai = 63,
    ZhengZhan_FbInfo = 64,
    View_Fight = 65,
    View_More = 66,
    View_Result_Bg = 67,
    View_Single = 68,
    ZhengZhanGongLue = 69,      //次序
    ChiBi = 70,
    CustomerService = 71,
    CustomerServiceNavigation = 72,     //次序，客服单选组的0、1、2
    CustomerServiceWhatCity = 73,       //次序
    GameHelpWindow = 74,
    /// <summary>
    /// 75 is unused between GameHelpWindow and here.
    /// </summary>
    General_Dialogue = 76,      //通用战争CD对话框
    Lose_Note = 77,
    help = 78,                  //次序
    Effect = 79,                //次序
    HuoDongFrameWindow = 80,
    HuoDongJiangLiWindow = 81,
    HaoYouJiangLiWindow = 82,
    HaoYouJiangLi1Window = 83,
    HaoYouJiangLi2Window = 84,
    ZhuanPanWindow = 85,
    fanpai = 86,
    JianZhu_Bg_Tree_2 = 87,
    GamePayWindow = 88,

    //失败提示(LoseNote)和创建队伍(CreateDuWu)的界面类型，只在各自的switch里比较，
    //不是导航面板，取面板ID以外互不相同的值
    LostNote = 89,
    /// <summary>
    /// From 89 on the values lie past the last panel, GamePay's 88, so none collides with a panel
    /// ID; a new panel numbered above 88 would clash with these.
    /// </summary>
    ZhuangBeiSys = 90,
    XiangQianSys = 91,
    YingXiongSys = 92,
    JinengSys = 93,
    ZhuanJingSys = 94,
    TianFuSys = 95,
    Zhengzhan_newui = 96,
    ZhanDouKaiShi = 97,
}
