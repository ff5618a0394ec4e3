/// <summary>
/// 本地数据表名
/// </summary>
public class GameKeys
{
    public const string DT_DlyTskInf = "DT_DlyTskInf";     //日常/活跃任务表
}
