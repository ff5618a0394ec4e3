/*
 * Two states for a State<LookUserAttribute> state machine, each reached through a lazily created
 * static instance. Every Enter, Execute, Exit and OnMessage override only calls the base method,
 * so both states act exactly like State<LookUserAttribute>.
 */
using UnityEngine;

public class LookUserAttribute_Global : State<LookUserAttribute> 
{
    private static LookUserAttribute_Global m_instance;

    public LookUserAttribute_Global()
    {
    }

    /// <summary>
    /// Builds the object on the first call and returns that same object afterwards, so every caller
    /// using Instance() shares one state object.
    /// </summary>
    public static LookUserAttribute_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new LookUserAttribute_Global();
        }
        return m_instance;
    }

    public override void Enter(LookUserAttribute entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(LookUserAttribute entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(LookUserAttribute entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Passes on the base result unchanged, so the base class decides whether a telegram counts as
    /// handled.
    /// </summary>
    public override bool OnMessage(LookUserAttribute entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

public class LookUserAttribute_Idle : State<LookUserAttribute>
{
    private static LookUserAttribute_Idle m_instance;

    public LookUserAttribute_Idle()
    {
    }

    /// <summary>
    /// Same lazy pattern as LookUserAttribute_Global.Instance, with its own separate static field.
    /// </summary>
    public static LookUserAttribute_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new LookUserAttribute_Idle();
        }
        return m_instance;
    }

    public override void Enter(LookUserAttribute entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(LookUserAttribute entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(LookUserAttribute entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(LookUserAttribute entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
