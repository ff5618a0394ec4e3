/*
 * Routes incoming packets between entities. Receive_GlobalState takes message 2001, whose payload
 * is a SystemPackage, and re-sends it with no delay to the entity registered under the package's
 * main command id. It uses the sub command id as the message number and passes the same package on
 * as the payload. Receive_Check only defers to the base State.
 */
using UnityEngine;

public class Receive_GlobalState : State<ReceiveModel>
{   //全局状态
    static Receive_GlobalState m_instance;//状态实例
    public Receive_GlobalState()
    {
    }


    public static Receive_GlobalState Instance()
    {
        if (m_instance == null)
            m_instance = new Receive_GlobalState();
        return m_instance;
    }

    public override void Enter(ReceiveModel entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ReceiveModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ReceiveModel entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ReceiveModel entityType, Telegram telegram)
    {
        if (telegram.Msg == 2001)
        {
            // A payload of any other type makes this cast throw.
            SystemPackage tcpPackage = (SystemPackage)telegram._BehaObj;
            // The check comes first, so a packet whose main command id has no registered entity is
            // dropped with a warning instead of being dispatched.
            bool isExit = EntityManager.Instance().GetEntityID((int)tcpPackage.wMainCmdID);
            if (!isExit)
            {
                Debug.LogWarning("没有找到对应的状态机,状态机不存在 ");
                // Returns true even when the packet is dropped, so the message counts as handled
                // and goes no further.
                return true;
            }
            MessageDispatcher.Instance().DispatchMessage(0, entityType.ID(), (int)tcpPackage.wMainCmdID,
                (int)tcpPackage.wSubCmdID, entityType, telegram._BehaObj, null);
            return true;
        }

        return base.OnMessage(entityType, telegram);


    }
}

/// <summary>
/// 检测网络连接--待机状态
/// </summary>
public class Receive_Check : State<ReceiveModel>
{
    static Receive_Check m_instance;//状态实例
    public Receive_Check()
    {
    }


    public static Receive_Check Instance()
    {
        if (m_instance == null)
            m_instance = new Receive_Check();
        return m_instance;
    }

    public override void Enter(ReceiveModel entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ReceiveModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ReceiveModel entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ReceiveModel entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
