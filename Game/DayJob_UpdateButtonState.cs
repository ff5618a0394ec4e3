/*
 * One-step relay entered after a successful job claim. On Execute it sets wSubCode to 1 and moves
 * to DayJob_Send, which sends that code. Enter, Exit and OnMessage add nothing.
 */
using UnityEngine;

public class DayJob_UpdateButtonState : State<DayJob>
{

    private static DayJob_UpdateButtonState m_instance;
    public DayJob_UpdateButtonState() { }

    public static DayJob_UpdateButtonState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DayJob_UpdateButtonState();
        }

        return m_instance;
    }

    public override void Enter(DayJob entityType)
    {
        base.Enter(entityType);
    }


    public override void Execute(DayJob entityType)
    {
        // The code is set before the state change so that DayJob_Send finds it when sending.
        entityType.wSubCode = 1;
        entityType.GetFSM().ChangeState(DayJob_Send.Instance());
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
