/// <summary>
/// 日常任务回复：官邸不到15级，日常任务未开启（DayJob_Global）。来源中没有数字
/// </summary>
public enum OfficeStage
{
    OfficeStage_NotOpen = 200,
}
