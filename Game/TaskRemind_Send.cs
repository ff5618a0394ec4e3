/*
 * TaskRemind state whose Enter, Execute, Exit and OnMessage all pass straight through to
 * State<TaskRemind>, giving it no behaviour of its own.
 */
using UnityEngine;

public class TaskRemind_Send : State<TaskRemind> {
    private static TaskRemind_Send m_instance;
    public TaskRemind_Send()
    {
    }

    /// <summary>
    /// Lazily creates one shared instance and hands it back on every later call.
    /// </summary>
    public static TaskRemind_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_Send();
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
