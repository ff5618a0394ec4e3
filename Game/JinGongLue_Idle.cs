/*
 * Idle state for JinGongLue with no behavior of its own: Enter, Execute, Exit and OnMessage each
 * defer to the State<JinGongLue> base, and Instance() lazily creates one object that every entity
 * shares.
 */
using UnityEngine;

public class JinGongLue_Idle : State<JinGongLue>
{
    private static JinGongLue_Idle m_instance;
    public JinGongLue_Idle() { }
    public static JinGongLue_Idle Instance()
    {
        if (null == m_instance)
        {
            m_instance = new JinGongLue_Idle();
        }
        return m_instance;
    }
    public override void Enter(JinGongLue entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(JinGongLue entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(JinGongLue entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(JinGongLue entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
