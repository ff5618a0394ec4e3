/*
 * Idle state for RevenueSave. Every lifecycle method and the message handler defer to the base
 * State, so the entity rests here until another state is set. One lazily created instance is
 * shared through Instance().
 */
using UnityEngine;


public class RevenueSave_Idle : State<RevenueSave>
{
    private static RevenueSave_Idle m_instance;

    public RevenueSave_Idle()
    {

    }

    public static RevenueSave_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new RevenueSave_Idle();
        }
        return m_instance;
    }

    public override void Enter(RevenueSave entityType)
    {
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
