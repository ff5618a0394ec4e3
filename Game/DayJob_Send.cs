/*
 * Sends the entity's pending request once the session is up. On Enter, if SessionPool reports
 * Process_Up for GameDatas.sGameState, it passes wSubCode to CmdToServer and switches to
 * DayJob_Idle. Otherwise nothing is sent and the machine stays here.
 */
using UnityEngine;

public class DayJob_Send : State<DayJob>
{

    private static DayJob_Send m_instance;
    public DayJob_Send() { }

    public static DayJob_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DayJob_Send();
        }

        return m_instance;
    }


    public override void Enter(DayJob entityType)
    {
        if (SessionPool.GetClientState(GameDatas.sGameState) == ProcessState.Process_Up)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(entityType.wSubCode);
            // The switch happens inside Enter, so base.Enter below still runs afterwards.
            entityType.GetFSM().ChangeState(DayJob_Idle.Instance());
        }
        base.Enter(entityType);
    }


    public override void Execute(DayJob entityType)
    {
           base.Execute(entityType);
    }

    public override void Exit(DayJob entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(DayJob entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
