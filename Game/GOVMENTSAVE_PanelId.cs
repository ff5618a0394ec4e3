/// <summary>
/// 官职界面的面板ID和刷新类型。数值来自同一组面板的字面量数组（Glorys.cs、GovmentSave_State.cs的{54,14,11,13}/{4,5,3}）
/// </summary>
public class GOVMENTSAVE
{
    //官职面板，对应荣誉界面数组里的54；其余三个与它共用
    public const int BACK = 3;
    /// <summary>
    /// NUMEDIT, MILAGELIST and TOOLTIP_DESCRIPTION hold 14, 11 and 13, the three entries that
    /// follow 54 in that same four-panel BringIn array.
    /// </summary>
    public const int NUMEDIT = 14;
    public const int MILAGELIST = 11;
    public const int TOOLTIP_DESCRIPTION = 13;
    //从建筑面板进入时移除建筑面板，与ArenaSave移除{2}相同
    public const int MAIN = 2;
    //返回时带回主界面，与Glorys的{1}相同
    public const int MAINMENU = 1;
    //字典的键，导航实体不读它，与别处一样取0
    public const int PAGECHANGE_MANAGERID = 0;
    //界面刷新类型：GovmentSave_Global刷新官职用{3}
    public const int SEND = 3;
}
