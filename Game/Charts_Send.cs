/*
 * Sends the entity's wSubCode request when entered, but only while the client state for sGameState
 * is 4. It then switches the FSM straight to Charts_Idle. In any other client state nothing is
 * sent, and the FSM stays in this state.
 */
using UnityEngine;

public class Charts_Send : State<Charts>
{
    private static Charts_Send m_instance;

    public Charts_Send()
    {
    }

    public static Charts_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Charts_Send();
        }

        return m_instance;
    }

    public override void Enter(Charts entityType)
    {
        if (SessionPool.GetClientState(GameDatas.sGameState) == 4)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(entityType.wSubCode);
            // The switch to Charts_Idle happens inside Enter, before base.Enter below runs for
            // this state.
            entityType.GetFSM().ChangeState(Charts_Idle.Instance());
        }
        base.Enter(entityType);
    }

    public override void Execute(Charts entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Charts entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Charts entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
