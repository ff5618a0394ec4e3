using UnityEngine;

/// <summary>
/// 实体之间传递的消息
/// </summary>
public class Telegram
{
    //发送者ID，-1为没有发送者
    public int Sender;
    //接收者ID
    public int Receiver;
    //消息号
    public int Msg;
    //发送时间（延时消息）
    public float DispatchTime;
    //发送消息的组件
    public MonoBehaviour _Behaviour;
    //附加数据
    public object _BehaObj;
    public object _BehaObj2;

    /// <summary>
    /// The parameters run time, sender, receiver, message, then behaviour and two payloads. The
    /// ints are not checked, so callers must keep this order.
    /// </summary>
    public Telegram(float dispatchTime, int sender, int receiver, int msg, MonoBehaviour behaviour, object behaObj, object behaObj2)
    {
        DispatchTime = dispatchTime;
        Sender = sender;
        Receiver = receiver;
        Msg = msg;
        _Behaviour = behaviour;
        _BehaObj = behaObj;
        _BehaObj2 = behaObj2;
    }
}
