/*
 * State with no behaviour of its own in the TaskRemind machine: Enter, Execute, Exit and OnMessage
 * each only forward to the base State<TaskRemind>.
 */
using UnityEngine;

public class TaskRemind_Global : State<TaskRemind> {
    private static TaskRemind_Global m_instance;
    public TaskRemind_Global()
    {
    }

    /// <summary>
    /// Creates the shared instance on the first call and returns it on every later call.
    /// </summary>
    public static TaskRemind_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_Global();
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
