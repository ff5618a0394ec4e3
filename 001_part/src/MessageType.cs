/// <summary>
/// 消息类型。Msg_Request_Intro_Fight是网络实体1001
/// </summary>
public enum MessageType
{
    Msg_Request_Intro_Fight = 1001,
}
