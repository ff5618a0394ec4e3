/// <summary>
/// 界面刷新实体3001（UpdataUI/SaveUI）的数据种类。发送方写的数字就是所刷新面板的面板号，
/// 注释给出固定该值的调用；"自选"的值没有任何发送方，只需互不相同
/// </summary>
public enum EnumClientDataType
{
    /// <summary>
    /// Each value is the panel number that senders write. Changing a value that a sender fixes
    /// breaks the match with that panel.
    /// </summary>
    UserMainInfo = 1,           //自选
    UserLook = 2,               //自选
    UserGuanZhi = 3,            //官职 GovernmentUp_State, GovmentSave {3}
    UserZhengShui = 4,          //征税 Revenue.2 {4}
    UserShengWang = 5,          //声望 Repute_State {5}
    UserSkillAttack = 6,        //自选
    UserSkillMilitary = 7,      //自选
    /// <summary>
    /// ItemSave sends 8 or 9 when it opens its item or equipment page, and 17 or 18 for the wear
    /// and doff pop-ups.
    /// </summary>
    UserWuPin = 8,              //物品面板，ViewNavigation返回 {8,15,12}
    UserZhuangBei = 9,          //装备面板，ViewNavigation返回 {9,15,12,16}
    UserXiuLian = 10,           //修炼 ArenaSave, Training_State {10}
    UserSkillCharnel = 11,      //自选
    UserSkillMaterial = 12,     //自选
    UserStatus = 13,            //自选
    UserStatusAE = 14,          //自选
    UserTianFu = 15,            //自选
    UserJiNeng = 16,            //自选
    UserWearEquip = 17,         //ViewUpdata_WearEquip打开面板 {17}
    UserDoffEquip = 18,         //ViewUpdata_DoffEquip打开面板 {18}
    /// <summary>
    /// 20 is left out because the task arrays use it for the task navigation panel. Nothing here
    /// may take it.
    /// </summary>
    ZhuanShu = 19,              //专属面板，面板顺序在18和任务导航20之间
    ZhuXian = 21,               //主线任务面板，TaskRemind {21,15,20}
    RiChang = 22,               //日常任务面板，DayJob {22,15,20}
    TaskRemind = 23,            //TaskRemind {23}
    H5Charts = 25,              //Charts_Global {25}
    GongGao = 26,               //公告面板，MSG {26}
    Gift = 27,                  //好礼提示面板，Gift_DbUser {27}
    FoodPrice = 28,             //FoodPriceChange {28}
    Convmdistance = 29,         //Convm {29}
    WorldNameList = 30,         //迁城 S_BulidingManage {30}
    AreaNameList = 34,          //地区列表 S_BulidingManage {34}
    Email = 35,                 //Email_Global 列表完成 {35}
    EmailLook = 36,             //邮件内容 {36}
    EmailReSend = 37,           //回复发送 {37}
    EmailWrite = 38,            //写邮件发送 {38}
    EmailDelete = 39,           //删除 {39}
    EmailAllDelete = 40,        //全部删除 {40}
    EmailSaveMgr = 41,          //已读 {41}
    OtherJzdl = 42,             //建筑队列 AppendBuildSock, CleanCd {42}
    Strategy = 44,              //策略面板 OBJECT_NAME.ObjMove
    BagSpce = 46,               //BagSpace_Global {46}
    Activity = 47,              //Activity {47}
    Shop = 48,                  //SystemShop {48}
    LookUser = 49,              //S_BulidingManage 个人信息 {49}
    Geminla = 50,               //Geminla {50}
    /// <summary>
    /// The sender writes this value as hex 0x34, which is 52.
    /// </summary>
    Talk = 52,                  //CreateName {0x34}
    /// <summary>
    /// This is a different panel from UserZhengShui (4), even though the names look alike.
    /// </summary>
    ZhengShui = 53,             //气运 Fruition_Global {53}
    GLORY = 54,                 //Glorys {54}
    LookUserAttribute = 56,     //LookUserAttribute {56}
    HuaYuanInfo = 70,           //赤壁 ZhengZhan_Global {70}
    CustomService = 71,         //客服邮件发送 Email_Global {71}
    ActorAttribute = 75,        //镶嵌后刷新属性 Geminla.2 {75}
}
