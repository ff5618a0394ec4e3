/// <summary>
/// 活跃度奖励的一档：要多少活跃点，奖励什么
/// </summary>
public class completeActivity
{
    /// <summary>
    /// Read from the Name column, which holds the point value for type 2 rows.
    /// </summary>
    public int compleCount;     //需要的活跃点（DT_DlyTskInf的Name列）
    public int ResourceType;    //奖励类型
    public int ResourceCount;   //奖励数量
}
