/*
 * Idle state for ViewNavigation, reached through one lazily created shared instance; Enter,
 * Execute, Exit and OnMessage only defer to the base State behaviour.
 */
using UnityEngine;

public class ViewNavigation_Idle :State<ViewNavigation> {
    static ViewNavigation_Idle m_instance;

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static ViewNavigation_Idle Instance() {
        if (m_instance==null)
        {
            m_instance = new ViewNavigation_Idle();
        }
        return m_instance;
    }

    public override void Enter(ViewNavigation entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ViewNavigation entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ViewNavigation entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ViewNavigation entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }


}
