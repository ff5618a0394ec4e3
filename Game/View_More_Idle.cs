/*
 * Idle state for View_More entities that adds no behaviour: entering, updating, leaving and
 * message handling all defer to the base state, so each telegram gets the default handling.
 */
using UnityEngine;
public class View_More_Idle : State<View_More> {
    private static View_More_Idle m_instance;

    public View_More_Idle() {
    }

    /// <summary>
    /// Lazily creates one instance that all entities share.
    /// </summary>
    public static View_More_Idle Instance() {
        if (m_instance == null) {
            m_instance = new View_More_Idle();
        }
        return m_instance;
    }

    public override void Enter(View_More entityType) {
        base.Enter(entityType);
    }

    public override void Execute(View_More entityType) {
        base.Execute(entityType);
    }

    public override void Exit(View_More entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(View_More entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

}
