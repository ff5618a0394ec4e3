/*
 * An Email state whose Enter, Execute, Exit and message handling all pass straight to the
 * State<Email> base without adding behaviour.
 */
using UnityEngine;

public class Email_Remind : State<Email> {

    static Email_Remind m_instance;

    public Email_Remind() {

    }

    /// <summary>
    /// Lazily builds a single instance on the first call and returns that same object on every
    /// later call.
    /// </summary>
    public static Email_Remind Instance() {
        if(m_instance == null) {
            m_instance = new Email_Remind();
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
