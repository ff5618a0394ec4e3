/*
 * A plain managed record of two strings and five ints describing one job entry.
 */
#region 每日任务数据结构
public struct DayJobInfo
{
    public string Name;
    public string Description;
    public int CompleteTypes;
    public int CompleteCount;
    public int ResourceType;
    public int ResourceCount;
    public int RewardsID;
}
#endregion
