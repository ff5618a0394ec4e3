/// <summary>
/// 新手引导（GuanDiTenFifteen）指示按钮的步骤号，Execute里按(int)Data比较
/// </summary>
public class TASK_MASK
{
    public const int TASKSEVEN_MOVE_MOGIC = 59;     //移向魔法
    public const int TASKSEVEN_MOVE_JITAN = 61;     //移向祭坛
    public const int TASKSEVEN_MOVE_SHICHANG = 64;  //移向市场
}
