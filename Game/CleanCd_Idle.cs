/*
 * State for CleanCd entities that adds no behaviour of its own; every hook defers to the base
 * State, and one shared instance is handed out.
 */
using UnityEngine;

public class CleanCd_Idle : State<CleanCd>
{
    private static CleanCd_Idle m_instance;
    public CleanCd_Idle()
    {
    }

    /// <summary>
    /// Creates the instance on first call and returns it afterwards, so all CleanCd entities share
    /// it.
    /// </summary>
    public static CleanCd_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CleanCd_Idle();
        }
        return m_instance;
    }

    public override void Enter(CleanCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(CleanCd entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(CleanCd entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns the base result unchanged.
    /// </summary>
    public override bool OnMessage(CleanCd entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}
