/*
 * Idle state of the BufferMgr state machine; it adds no behaviour of its own, and each hook
 * forwards to the base State implementation.
 */
using UnityEngine;

public class BufferMgr_Idle : State<BufferMgr>
{
    
    private static BufferMgr_Idle m_instance;

    public BufferMgr_Idle()
    { }

    /// <summary>
    /// Lazily creates a single instance on the first call; every later caller gets that same
    /// object.
    /// </summary>
    public static BufferMgr_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BufferMgr_Idle();
        }
        return m_instance;
    }

    public override void Enter(BufferMgr entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BufferMgr entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(BufferMgr entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BufferMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
