/*
 * Resting state of the ActorsMgr machine. Every override only defers to the base State, so the
 * actor manager does nothing here until a telegram handled by ActorsMgr_Global switches it to
 * another state.
 */
using UnityEngine;

public class ActorsMgr_Idle : State<ActorsMgr>
{
    private static ActorsMgr_Idle m_instance;
    public ActorsMgr_Idle() { }
    public static ActorsMgr_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ActorsMgr_Idle();
        }
        return m_instance;
    }
    public override void Enter(ActorsMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ActorsMgr entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(ActorsMgr entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ActorsMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
