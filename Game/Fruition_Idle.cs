/*
 * Waiting state for Fruition. Fruition_Send switches to it after sending. Its single shared
 * instance defers Enter, Execute, Exit and OnMessage to State<Fruition>, so telegrams here are
 * handled only by the base state.
 */
using UnityEngine;

//空闲状态
public class Fruition_Idle : State<Fruition>
{
    private static Fruition_Idle m_instance;
    public Fruition_Idle() { }

    public static Fruition_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Fruition_Idle();
        }
        return m_instance;
    }
    public override void Enter(Fruition entityType)
    {

        base.Enter(entityType);
    }

    public override void Execute(Fruition entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Fruition entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Fruition entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
