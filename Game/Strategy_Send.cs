/*
 * Sends request code 1 for the Strategy entity when entered, but only while the client state for
 * sGameState is 4. It then moves the FSM to Strategy_Idle. In any other client state nothing is
 * sent, and the entity stays in this state.
 */
using UnityEngine;

public class Strategy_Send : State<Strategy>
{
    private static Strategy_Send m_instance;

    public Strategy_Send()
    {
    }

    public static Strategy_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Strategy_Send();
        }

        return m_instance;
    }

    public override void Enter(Strategy entityType)
    {
        if (SessionPool.GetClientState(GameDatas.sGameState) == 4)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // Unlike Charts_Send, the sub-code here is fixed at 1 rather than read from the
            // entity.
            entityType.CmdToServer(1);

            entityType.GetFSM().ChangeState(Strategy_Idle.Instance());
        }
        base.Enter(entityType);
    }

    public override void Execute(Strategy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Strategy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Strategy entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
