/*
 * On entering, sends a command to the server and switches the entity to Fruition_Idle, but only
 * while the client game state is CLIENT_GS_PLAYING. Otherwise the entity stays in this state and
 * nothing is sent.
 */
using UnityEngine;

//发送状态
public class Fruition_Send : State<Fruition>
{
    private static Fruition_Send m_instance;
    public Fruition_Send() { }

    public static Fruition_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Fruition_Send();
        }
        return m_instance;
    }
    public override void Enter(Fruition entityType)
    {
        if (SessionPool.GetClientState(GameDatas.sGameState) == ClientGameState.CLIENT_GS_PLAYING)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1);
            // The state change happens inside Enter, before base.Enter runs, so base.Enter still
            // executes after the switch to idle.
            entityType.GetFSM().ChangeState(Fruition_Idle.Instance());
        }

        base.Enter(entityType);
    }

    public override void Execute(Fruition entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Fruition entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Fruition entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
