/// <summary>
/// 政水（RevenueSave）导航数组里的面板，值是ViewType的面板ID。
/// 同Glorys、GovmentSave：进入 {54,14,11,13}，切换页签退出 {4,5,3}，返回 {1}
/// </summary>
public enum PANEL_NAVIGATION
{
    //也作3001的刷新类型，同Revenue的 {4}
    RevenueSaveQueryPanel = (int)ViewType.ZhengShui,
    /// <summary>
    /// These three share values with PANEL_MGR_TYPE's PNLMGRT_WINGET, PNLMGRT_TOP0101 and
    /// PNLMGRT_BROADCAST0202, so both enums name the same entry panels.
    /// </summary>
    TransAccountsPanel = (int)ViewType.JianZhu_Bg,
    SPTransAccountsPanel = (int)ViewType.JianZhu_GuanDi,
    SetStepOnePanel = (int)ViewType.JianZhu_Bg_Tree,
    //切换页签时退出其他页签：{CMD_GRQueryTransRecordPanel, 5, TransferRecordSelectionPanelB}
    CMD_GRQueryTransRecordPanel = (int)ViewType.GuanZhi,
    TransferRecordSelectionPanelB = (int)ViewType.GlorysPanel,
    //从主界面进入的界面都退出 {1}、返回 {1}
    RevenueSavePanel = (int)ViewType.Primary,
    MoneyPanel = (int)ViewType.Primary,
}
