/*
 * TaskRemind state that adds nothing to the base class: each of its four hooks simply calls the
 * matching State<TaskRemind> method.
 */
using UnityEngine;

public class TaskRemind_Idle : State<TaskRemind> {
    private static TaskRemind_Idle m_instance;
    public TaskRemind_Idle()
    {
    }

    /// <summary>
    /// The first call creates the instance; later calls return that same object.
    /// </summary>
    public static TaskRemind_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_Idle();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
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
