/// <summary>
/// 活跃度面板上一个日常任务的完成情况，Activity.ViewUpdate每次重建
/// </summary>
public class checkActivity
{
    public int id;                  //DT_DlyTskInf的ID
    /// <summary>
    /// Counts up toward completeCount, which is the target for the same daily task.
    /// </summary>
    public int currCompleteCount;   //已经完成的次数
    public int completeCount;       //需要完成的次数
}
