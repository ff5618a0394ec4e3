/// <summary>
/// 日常任务回复：今天的领取次数已经用完（DayJob_Global）。来源中没有数字
/// </summary>
public enum TaskCompletedTimes
{
    TaskCompletedTimes_Nothave = 201,
}
