/*
 * Holds a Strategy entity after Strategy_Send has sent request 1. Each hook forwards unchanged to
 * the base State<Strategy>, so this state adds nothing of its own.
 */
using UnityEngine;

/// <summary>
/// Idle state after a tactics request; the Global state handles the reply.
/// </summary>
public class Strategy_Idle : State<Strategy>
{
    private static Strategy_Idle m_instance;

    public Strategy_Idle()
    {
    }

    /// <summary>
    /// One lazily created object is reused by every Strategy entity, so per-entity data belongs on
    /// the entity rather than in this state.
    /// </summary>
    public static Strategy_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Strategy_Idle();
        }
        
        return m_instance;
    }

    public override void Enter(Strategy entityType)
    {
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
