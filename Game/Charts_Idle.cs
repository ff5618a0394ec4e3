/*
 * Holds a Charts entity after Charts_Send has issued its request. Every hook only forwards to the
 * base State<Charts>, so this state adds no behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// Idle state after a request; the Global state still handles the server's replies.
/// </summary>
public class Charts_Idle : State<Charts>
{
    private static Charts_Idle m_instance;

    public Charts_Idle()
    {
    }

    /// <summary>
    /// Lazily created and shared by every Charts entity, so any per-entity data must live on the
    /// entity, not here.
    /// </summary>
    public static Charts_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Charts_Idle();
        }
        
        return m_instance;
    }

    public override void Enter(Charts entityType)
    {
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
