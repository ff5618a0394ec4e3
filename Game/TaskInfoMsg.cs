/// <summary>
/// 任务消息。Init/InView作为界面数据种类发给3001；其余是TaskInfo收到的服务器子命令
/// </summary>
public enum TaskInfoMsg
{
    //TaskInfo_GetTaskState：刷新任务面板（ViewUpdata_ZhuXian -> createMainTask）
    eMsgProcessTaskInit = (int)EnumClientDataType.ZhuXian,
    //任务状态都返回后刷新城里的任务提醒（ViewUpdateTaskRemind，它读taskInfoStateCaches[0]）
    eMsgProcessTaskInView = (int)EnumClientDataType.TaskRemind,

    //TaskInfo_Global处理的子命令，来源中没有数字，只需互不相同
    eMsgProcessTaskExecute = 100,       //任务已完成
    /// <summary>
    /// If ZhuXian or TaskRemind ever equals 100-103, two members share a value and a switch over
    /// them will not compile.
    /// </summary>
    eMsgProcessTaskNotExecute = 101,    //任务未完成
    eMsgProcessTaskSucess = 102,        //领取成功
    eMsgProcessTaskSucessFail = 103,    //领取失败
}
