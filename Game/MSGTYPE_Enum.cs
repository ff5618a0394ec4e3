/// <summary>
/// 多人战斗结果的消息
/// </summary>
public enum MSGTYPE
{
    //View_More(241)只处理这一个消息，取一个值
    MSG_VIEWMSG_LOAD = 1,
    //View_More把胜负发给View_Result_Bg(242)的11
    MSG_UNPACKFY_BAG2 = 242,
}
