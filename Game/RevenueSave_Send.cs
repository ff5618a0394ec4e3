/*
 * On entry, sends command 1 to the server and moves the entity's state machine to the idle state.
 * Both happen only when the client state for GameDatas.sGameState equals 4; otherwise the entity
 * stays in this state. The remaining methods defer to the base State.
 */
using UnityEngine;


public class RevenueSave_Send : State<RevenueSave>
{
    private static RevenueSave_Send m_instance;

    public RevenueSave_Send()
    {

    }

    public static RevenueSave_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new RevenueSave_Send();
        }
        return m_instance;
    }

    public override void Enter(RevenueSave entityType)
    {
         if (SessionPool.GetClientState(GameDatas.sGameState) == 4){
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1);
            // The switch to idle comes right after sending, so the request goes out once per
            // entry.
            entityType.GetFSM().ChangeState(RevenueSave_Idle.Instance());

        }
        // This runs even after the state change above.
        base.Enter(entityType);
    }

    public override void Execute(RevenueSave entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(RevenueSave entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(RevenueSave entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
