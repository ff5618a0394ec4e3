/// <summary>
/// 一个任务的状态，存放在taskInfoStateCaches里
/// </summary>
public class TaskState
{
    public int taskId;
    //是否完成
    public bool taskState;
    public int taskType;
    public int taskIndex;
}
