using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 消息分发：延时为0的消息立即送达，其它的消息排队，到时间后由每帧的分发器送达
/// </summary>
public class MessageDispatcher
{
    private static MessageDispatcher m_instance;
    //延时消息队列，按送达时间排序
    private List<Telegram> PriorityQ = new List<Telegram>();
    //每帧驱动延时消息和网络消息的组件
    private MessageDispatcherPump m_pump;

    public static MessageDispatcher Instance()
    {
        if (m_instance == null)
        {
            m_instance = new MessageDispatcher();
        }
        if (m_instance.m_pump == null)
        {
            GameObject obj = new GameObject("MessageDispatcher");
            Object.DontDestroyOnLoad(obj);
            m_instance.m_pump = obj.AddComponent<MessageDispatcherPump>();
        }
        return m_instance;
    }

    public void DispatchMessage(float delay, int sender, int receiver, int msg)
    {
        DispatchMessage(delay, sender, receiver, msg, null, null, null);
    }

    public void DispatchMessage(float delay, int sender, int receiver, int msg, MonoBehaviour entity, object extra)
    {
        DispatchMessage(delay, sender, receiver, msg, entity, extra, null);
    }

    /// <summary>
    /// A delay of 0 or less delivers before returning; any other delay queues the telegram until
    /// its time has passed. Telegrams due at the same time keep the order they were sent in.
    /// </summary>
    public void DispatchMessage(float delay, int sender, int receiver, int msg, MonoBehaviour entity, object extra, object extra2)
    {
        Telegram telegram = new Telegram(0f, sender, receiver, msg, entity, extra, extra2);
        if (delay <= 0f)
        {
            Discharge(telegram);
            return;
        }
        telegram.DispatchTime = Time.time + delay;
        int i = PriorityQ.Count;
        while (i > 0 && PriorityQ[i - 1].DispatchTime > telegram.DispatchTime)
        {
            i--;
        }
        PriorityQ.Insert(i, telegram);
    }

    /// <summary>
    /// 送达已经到时间的延时消息，每帧执行
    /// </summary>
    public void DispatchDelayedMessages()
    {
        while (PriorityQ.Count > 0 && PriorityQ[0].DispatchTime <= Time.time)
        {
            Telegram telegram = PriorityQ[0];
            PriorityQ.RemoveAt(0);
            Discharge(telegram);
        }
    }

    /// <summary>
    /// The receiver is looked up on delivery; a telegram for an ID nobody registered is dropped.
    /// </summary>
    private void Discharge(Telegram telegram)
    {
        BaseGameEntity receiver = EntityManager.Instance().GetEntityFromID(telegram.Receiver);
        if (receiver == null)
        {
            Debug.LogWarning("没有找到消息接收者 " + telegram.Receiver + " 消息 " + telegram.Msg);
            return;
        }
        if (!receiver.HandleMessage(telegram))
        {
            Debug.Log("消息未处理 " + telegram.Receiver + " 消息 " + telegram.Msg);
        }
    }
}
