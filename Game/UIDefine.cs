/// <summary>
/// 界面定义：清除CD（CleanCd）用的面板和CD类型
/// </summary>
public class UIDefine
{
    //清除CD确认框，同Revenue、Geminla的确认框 {55}
    //战争CD清除成功：同TongYong确定 进入 {60}、退出 {76}
    public enum UIDiamPanleType
    {
        /// <summary>
        /// Taken from ViewType, so these stay equal to the panel IDs used for navigation.
        /// </summary>
        UNavInCleanCd = (int)ViewType.CommonDialogue,
        UNavInDiamDirect = (int)ViewType.JingGong_GongLue,
    }

    public enum UIPackageOrderView
    {
        UIExtend_WarInfo = (int)ViewType.General_Dialogue,
    }

    //金币不足去充值时退出的面板：源码里没有值，取面板ID以外的值
    public enum UIPackageID
    {
        /// <summary>
        /// 100 and up are above ViewType's highest value of 97, so these never equal a panel ID.
        /// </summary>
        UIPackageID_Menu = 100,
        UIPackageID_BuildingOperating = 101,
    }

    public enum UIMainClassify
    {
        UICalssify_Game = 102,
        UICalssify_PreGame = 103,
    }

    public enum UICurrentPackageID
    {
        UICurrentPackageID_GameMian = 104,
    }

    public enum UIButtonClassify
    {
        UIButtonClassify_Minsion = 105,
        UIButtonClassify_Game = 106,
        UIButtonClassify_Menu = 107,
        UIButtonClassify_Gold = 108,
    }

    /// <summary>
    /// 清除CD的类型，发给服务器；同BuildingCd的 setClearBtnDelegate(1..8, cleanCdDelegate)
    /// </summary>
    public enum ClearCdType
    {
        /// <summary>
        /// Starts at 1, and no type is 0. These numbers go to the server unchanged.
        /// </summary>
        Cdtype_Gold = 1,                //建筑槽1
        Cdtype_Food = 2,                //建筑槽2
        Cdtype_GoodIron = 3,            //建筑槽3
        Cdtype_StoneCopper = 4,         //建筑槽4
        Cdtype_War = 5,                 //军事
        Cdtype_Revenue = 6,             //收获
        Cdtype_TrainingGoodIron = 7,    //修炼
        Cdtype_QiuckBuild = 8,          //升级
    }
}
