using UnityEngine;

/// <summary>
/// A TaskInfo state that sends the pending request on entry.
/// </summary>
public class TaskInfo_Send : State<TaskInfo> {
    private static TaskInfo_Send m_instance;
    public TaskInfo_Send() { }
    public static TaskInfo_Send Instance() {
        if(m_instance == null) {
            m_instance = new TaskInfo_Send();
        }
        return m_instance;
    }
    public override void Enter(TaskInfo entityType) {
        // The command is sent only when the game session reports TCP_SUCCESS. Otherwise the
        // machine stays in TaskInfo_Send. base.Enter runs last, after any switch to idle.
        if(SessionPool.GetClientState(GameDatas.sGameState) == (int)Session_State_Value.TCP_SUCCESS) {
            ClientDeBug.gDebug("发送数据到服务器",this);
            entityType.CmdToServer(entityType.wSubCode);
            entityType.GetFSM().ChangeState(TaskInfo_Idle.Instance());
        }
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
