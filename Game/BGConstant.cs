/// <summary>
/// 活动兼职秘书进入日常任务页时的单选默认面板，同DayJob_Global的 PanelMgr_DayJob
/// </summary>
public class BGConstant
{
    public const PANEL_MGR_TYPE TYPE_OF_ACTIVE = PANEL_MGR_TYPE.PanelMgr_DayJob;
}
