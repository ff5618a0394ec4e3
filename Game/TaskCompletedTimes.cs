/// <summary>
/// 日常任务回复：今天的领取次数已经用完（DayJob_Global）。即SUB_GR_DAYJOB的次数用完
/// </summary>
public enum TaskCompletedTimes
{
    /// <summary>
    /// Cast from SUB_GR_DAYJOB, so this value always equals the server's reply code.
    /// </summary>
    TaskCompletedTimes_Nothave = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_NO_TIMES,
}
