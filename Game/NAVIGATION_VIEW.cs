/// <summary>
/// 学院（College）导航数组里的面板，值是ViewType的面板ID
/// </summary>
public enum NAVIGATION_VIEW
{
    /// <summary>
    /// Each member copies a ViewType panel ID, so it follows ViewType and casting it back gives
    /// that same panel.
    /// </summary>
    VIEW_PANEL_JINENG = (int)ViewType.JiNeng,
    VIEW_PANEL_TIANFU = (int)ViewType.TianFu,
    VIEW_PANEL_ZHUANSHU = (int)ViewType.Zhuan_Shu,
    //同魔法书物品页 {8,15,12}、装备页 {9,15,12,16}：天赋页也少了16并把它退出
    VIEW_PANEL_COLLEGERENDER = (int)ViewType.Magic_UnActived,
    VIEW_PANEL_CENTER_TOP_EFFECT = (int)ViewType.Magic_Navigation,
    VIEW_PANEL_COLLEGE_SPRITE = (int)ViewType.Magic_Actived,
    //学院从升级面板进入，同ArenaSave、SystemShop、Convm进入时退出 {2}、返回 {1}
    VIEW_PANEL_ZIYUAN = (int)ViewType.Level,
    /// <summary>
    /// TOP_MENU has the same value as the Primary aliases in PANEL_MGR_TYPE and PANEL_NAVIGATION,
    /// so it cannot be told apart from them at run time.
    /// </summary>
    VIEW_PANEL_TOP_MENU = (int)ViewType.Primary,
    //切换页签时退出魔法书的其他页签（物品、装备，先后没有依据）
    VIEW_PANEL_COLLEGE_MENU = (int)ViewType.Wu_Pin,
    VIEW_PANEL_COLLEGE = (int)ViewType.Zhuang_Bei,
    //魔法书返回(-1)先退出 {44} 再 College.mubiaoBack
    VIEW_PANEL_DESC = (int)ViewType.Mubiao,
    //天赋、专属帮助都用它打开帮助列表
    VIEW_PANEL_DESC_TIANFU = (int)ViewType.help,
    //源码里没有值，取面板ID以外的值
    VIEW_PANEL_DESC_ZHUANSHU = 98,
}
