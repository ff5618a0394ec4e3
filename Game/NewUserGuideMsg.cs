/// <summary>
/// 发给新手引导实体618的消息
/// </summary>
public enum NewUserGuideMsg
{
    eMsgNewUserGuideNotifyMsg = 1,      //NewUserTaskGlobal：1 "任务最后一个在走" -> 检查引导任务
}
