/// <summary>
/// 征战（Zhengzhan）的界面类型：主线副本，同点征战按钮时的 panelType = 2
/// </summary>
public enum PANEL_FIGHT_TYPE
{
    TYPE_FIGHT_MAIN_COPY = 2,
}
