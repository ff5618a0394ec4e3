/*
 * An idle state for the ArenaSave machine that does nothing itself. Every handler only calls the
 * State base class, and any message it gets goes straight to the base handler.
 */
using UnityEngine;

/// <summary>
/// 空闲状态
/// </summary>
public class ArenaSave_Idle : State<ArenaSave>
{
    private static ArenaSave_Idle m_instance;
    public ArenaSave_Idle()
    { }
    /// <summary>
    /// Lazily creates a single shared instance and returns that same object on later calls.
    /// </summary>
    public static ArenaSave_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ArenaSave_Idle();

        }
        return m_instance;
    }
    public override void Enter(ArenaSave entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ArenaSave entityType)
    {

        base.Execute(entityType);
    }


    public override void Exit(ArenaSave entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ArenaSave entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}
