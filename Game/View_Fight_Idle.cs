/*
 * Idle state for the fight view: it adds no behaviour of its own, and every callback defers to the
 * base State.
 */
using UnityEngine;
/// <summary>
/// View_Fight 类型状态Idle类
/// </summary>
public class View_Fight_Idle : State<View_Fight> {

    /// <summary>
    /// Lazily created single shared instance; its state keeps no per-view data.
    /// </summary>
    private static View_Fight_Idle m_instance;
    public static View_Fight_Idle Instance() {
        if (m_instance == null) {
            m_instance = new View_Fight_Idle();
        }
        return m_instance;
    }

    public override void Enter(View_Fight entityType) {
        base.Enter(entityType);
    }

    public override void Execute(View_Fight entityType) {
        base.Execute(entityType);
    }

    public override void Exit(View_Fight entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(View_Fight entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}
