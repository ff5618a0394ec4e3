/*
 * Idle state for SkillsMgr, shared through one lazily created instance, whose enter, execute, exit
 * and message handlers all defer to the State base.
 */
using UnityEngine;

//技能Idle状态
public class SkillsMgr_Idle : State<SkillsMgr> {

    /// <summary>
    /// Idle ignores messages itself; skill requests are handled by the global state.
    /// </summary>
    private static SkillsMgr_Idle m_instance;
    public static SkillsMgr_Idle Instance() {
        // Created on the first call and reused afterwards, so every SkillsMgr shares this object.
        if (m_instance == null) {
            m_instance = new SkillsMgr_Idle();
        }
        return m_instance;
    }

    public override void Enter(SkillsMgr entityType) {
        base.Enter(entityType);
    }

    public override void Execute(SkillsMgr entityType) {
        base.Execute(entityType);
    }

    public override void Exit(SkillsMgr entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(SkillsMgr entityType, Telegram telegram) {
        // Whether the message counts as handled is whatever the base handler returns.
        return base.OnMessage(entityType, telegram);
    }
}
