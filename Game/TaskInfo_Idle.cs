/*
 * An idle TaskInfo state with no behaviour of its own: each hook defers to State. Other task
 * states switch to it after they send a request or refresh the view.
 */
using UnityEngine;

public class TaskInfo_Idle : State<TaskInfo> {
    private static TaskInfo_Idle m_instance;
    public TaskInfo_Idle() { }
    public static TaskInfo_Idle Instance() {
        if(m_instance == null) {
            m_instance = new TaskInfo_Idle();
        }
        return m_instance;
    }
    public override void Enter(TaskInfo entityType) {
        base.Enter(entityType);
    }
    public override void Execute(TaskInfo entityType) {
        base.Execute(entityType);
    }
    public override void Exit(TaskInfo entityType) {
        base.Exit(entityType);
    }
    public override bool OnMessage(TaskInfo entityType,Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}
