/// <summary>
/// 日常/活跃任务表DT_DlyTskInf的列名
/// </summary>
public class DT_DlyTskInf
{
    /// <summary>
    /// These strings are column names of the local table, so renaming a column in the database must
    /// be mirrored here or the queries fail.
    /// </summary>
    public const string ID = "ID";
    public const string Name = "Name";
    public const string Type = "Type";                      //1 日常任务，2 活跃奖励
    public const string MansionLevel = "MansionLevel";      //开启的官邸等级
    public const string CompleteCount = "CompleteCount";
    public const string ResourceType = "ResourceType";
    public const string ResourceCount = "ResourceCount";
}
