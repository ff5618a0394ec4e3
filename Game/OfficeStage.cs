/// <summary>
/// 日常任务回复：官邸不到15级，日常任务未开启（DayJob_Global）。即SUB_GR_DAYJOB的等级不够
/// </summary>
public enum OfficeStage
{
    /// <summary>
    /// It is cast from the subcommand, so the two compare equal as ints.
    /// </summary>
    OfficeStage_NotOpen = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_LOW_LEVEL,
}
