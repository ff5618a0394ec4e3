/*
 * Idle state for Gonglue with no behavior of its own: Enter, Execute, Exit and OnMessage each
 * defer to the State<Gonglue> base, and Instance() lazily builds one object shared by all
 * entities.
 */
using UnityEngine;

public class Gonglue_Idle : State<Gonglue>
{
    private static Gonglue_Idle m_instance;
    public Gonglue_Idle() { }
    public static Gonglue_Idle Instance()
    {
        if (null == m_instance)
        {
            m_instance = new Gonglue_Idle();
        }
        return m_instance;
    }
    public override void Enter(Gonglue entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Gonglue entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Gonglue entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Gonglue entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
