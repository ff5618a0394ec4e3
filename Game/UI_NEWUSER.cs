/// <summary>
/// 新手引导实体
/// </summary>
public enum UI_NEWUSER
{
    MSG_NEWUSER_LEVEL_MESSAEG = 618,    //NewUserTask.SetID(618)，处理消息8（学院10级）和9（13级）
}
