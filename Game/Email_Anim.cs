/*
 * A shared state for an Email state machine whose update runs the email's invoke step once and
 * then switches the machine to Email_Idle.
 */
using UnityEngine;

public class Email_Anim : State<Email> {

    static Email_Anim m_instance;

    public Email_Anim() {

    }

    /// <summary>
    /// Lazily builds one instance on first call; it holds no per-email data, so every Email machine
    /// can share it.
    /// </summary>
    public static Email_Anim Instance() {
        if(m_instance == null) {
            m_instance = new Email_Anim();
        }
        return m_instance;
    }

    public override void Enter(Email entityType) {
        base.Enter(entityType);
    }

    public override void Execute(Email entityType) {
        entityType.BeginInvokeEmail();
        // Moving to Email_Idle straight after the call stops the invoke step from repeating on
        // later updates.
        entityType.GetFSM().ChangeState(Email_Idle.Instance());
        base.Execute(entityType);
    }

    public override void Exit(Email entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(Email entityType,Telegram telegram) {
        return base.OnMessage(entityType,telegram);
    }
}
