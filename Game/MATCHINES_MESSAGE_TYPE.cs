/// <summary>
/// 发给技能实体的消息
/// </summary>
public enum MATCHINES_MESSAGE_TYPE
{
    MSG_REGISTE_ANIMATIONSTATE = 1,
}
