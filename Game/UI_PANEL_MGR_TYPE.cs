/// <summary>
/// 邮件（Email）导航数组里的面板，值是ViewType的面板ID
/// </summary>
public enum UI_PANEL_MGR_TYPE
{
    //同Email_Global 进入 {36}、退出 {37,38}；也作3001的刷新类型（邮件35、查看36）
    emailsPanel = (int)ViewType.Email_System,
    erBeauty = (int)ViewType.Email_Friends,
    sanBeauty = (int)ViewType.Email_ReSend,
    simBeauty = (int)ViewType.Email_Write,
    //从主界面进入的界面都退出 {1}、返回 {1}
    email = (int)ViewType.Primary,
    //删除确认框，同其他确认框 {55}
    threeshowDiaPanl = (int)ViewType.CommonDialogue,
    //客服：刷新类型同Email_Global的 {71}，GameHelp退出 {71}、进入 {74}
    JBeauty = (int)ViewType.CustomerService,
    JjiaBeauty = (int)ViewType.CustomerServiceNavigation,
    konghuishouBeauty = (int)ViewType.GameHelpWindow,
    //看邮件战报：同GeRenSai看战报进入 {65}，战斗结束View_Result_Bg再进入 {36,35}
    JCzdz = (int)ViewType.View_Fight,
    //源码里没有值，取面板ID以外的值
    emailControl = 99,
}
