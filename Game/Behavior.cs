/// <summary>
/// 战斗工厂发给结果界面、被动技能和BUFFER实体的消息
/// </summary>
public enum Behavior
{
    //View_Single(240)的单人结果
    BEHAVIOR_INITFIGHTSTARTANIMATION = (int)MESSAGE_TYPE.MSG_SEND_SANDRESULT,
    //View_More(241)的多人结果
    BEHAVIOR_INITFIGHTMORESTARTANIMATION = (int)MSGTYPE.MSG_VIEWMSG_LOAD,
    //PsvSkillMgr只处理这一个消息，取一个值
    BEHAVIOR_PSVSKILLBUFFERSEND = 1,
    //BufferMgr
    BEHAVIOR_BUFFERSEND = EMSGTYPE.BUFFER_CHANGE_FAZHAO,
}
