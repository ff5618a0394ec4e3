/*
 * Last state of the equip tutorial chain, entered from TaskRemind_EquipFourState after the
 * back-button tap. It logs once on Enter and leaves Execute, Exit and OnMessage to the base
 * State<TaskRemind>.
 */
using UnityEngine;

public class TaskRemind_EquipEndState : State<TaskRemind> {
    private static TaskRemind_EquipEndState m_instance;
    public TaskRemind_EquipEndState()
    {
    }

    /// <summary>
    /// Builds the shared instance on the first call and returns that same object afterwards.
    /// </summary>
    public static TaskRemind_EquipEndState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_EquipEndState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
        Debug.Log("阶段fINISH");
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
