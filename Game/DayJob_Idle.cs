/*
 * Resting state for the DayJob machine: Enter, Execute, Exit and OnMessage all defer to the base
 * State. Nothing happens here until something changes state, and Instance lazily creates the one
 * shared object.
 */
using UnityEngine;

public class DayJob_Idle : State<DayJob>
{

    private static DayJob_Idle m_instance;
    public DayJob_Idle() { }

    public static DayJob_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DayJob_Idle();
        }

        return m_instance;
    }

    public override void Enter(DayJob entityType)
    {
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
