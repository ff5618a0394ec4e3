/*
 * A resting state for the Email state machine: every override just defers to State<Email>, so the
 * email waits here until something else changes its state.
 */
using UnityEngine;

public class Email_Idle : State<Email> {

    static Email_Idle m_instance;

    public Email_Idle() {

    }

    /// <summary>
    /// Returns one lazily created instance; Email_Anim and Email_Send both switch to this same
    /// object.
    /// </summary>
    public static Email_Idle Instance() {
        if(m_instance == null) {
            m_instance = new Email_Idle();
        }
        return m_instance;
    }

    public override void Enter(Email entityType) {
        base.Enter(entityType);
    }

    public override void Execute(Email entityType) {
        base.Execute(entityType);
    }

    public override void Exit(Email entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(Email entityType,Telegram telegram) {
        return base.OnMessage(entityType,telegram);
    }
}
