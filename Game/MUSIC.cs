/// <summary>
/// 音效。UpdataViewItem.UpdataPlayAudio只为前五个播放声音，其余的名字是它们的别名
/// </summary>
public enum MUSIC
{
    /// <summary>
    /// Only 0 to 4 produce a sound. Any other value plays nothing.
    /// </summary>
    NORMAL_BUTTON = 0,
    GET_TASK_RESULT = 1,
    GOLD_AND_EQUIP = 2,
    USER_LEVEL_UP = 3,
    ENTER_WORLD = 4,

    //按钮：以下别名都只在按钮（IUIObject）代理或返回按钮里播放
    BUTTON = NORMAL_BUTTON,                     //Charts, Fruition
    BUTTON_ENTER = NORMAL_BUTTON,               //Gainm, govmentSave
    MUSIC24000 = NORMAL_BUTTON,                 //GetPay, ItemSell, RepairEquip
    Common_ButtonClick = NORMAL_BUTTON,         //LoseNote
    MUSIC_UP = NORMAL_BUTTON,                   //GovernmentUp, Training, Revenue
    _SceneDownClicked = NORMAL_BUTTON,          //RevenueSave
    MUSIC_MAGICTRANSFORM = NORMAL_BUTTON,       //Convm
    MUSIC_ALTARCLICK = NORMAL_BUTTON,           //Convm
    MUSIC_PIFF9000 = NORMAL_BUTTON,             //DayJob
    MUSIC_PIFF9001 = NORMAL_BUTTON,             //DayJob
    Audio_Button = NORMAL_BUTTON,               //Strategy
    ShangDian = NORMAL_BUTTON,                  //Email
    CLICK_MUSIC = NORMAL_BUTTON,                //GameHelp
    DIALOG_BACK = NORMAL_BUTTON,                //ViewNavigation 返回
    MUS_CLOSE = NORMAL_BUTTON,                  //Gift
    MUSIC_BUILD_UPGRADE_1 = NORMAL_BUTTON,      //AppendBuildSock
    MUSIC_ALL_CLOSE_ENTER = NORMAL_BUTTON,      //AppendBuildSock
    COMMON_GAME = NORMAL_BUTTON,                //FoodSell, ItemBy
    MUSIC_CANCEL = NORMAL_BUTTON,               //Activity
    UIBTNCLICK = NORMAL_BUTTON,                 //College
    UILEVELUP = NORMAL_BUTTON,                  //College 学习专属按钮
    MFX_ButtonClick = NORMAL_BUTTON,            //Geminla
    MUSIC_CLICKBTN_COMMON = NORMAL_BUTTON,      //CleanCd
    MUSIC_EnterBtnComm = NORMAL_BUTTON,         //CleanCd
    MUSIC_BTN = NORMAL_BUTTON,                  //BagSpace
    MUS313 = NORMAL_BUTTON,                     //Repute
    CLOSE_BUTTON = NORMAL_BUTTON,               //BuildingCd
}
