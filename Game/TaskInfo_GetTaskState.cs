/*
 * A TaskInfo state that decides when the task view is refreshed and returns the machine to
 * TaskInfo_Idle. On the first Execute, BeginTask is still false: the state marks it true, sends
 * the init view update and switches to idle. Later visits act only once more than eight task
 * states are cached. Each of those branches sends view updates, opens the task panel and goes
 * idle. With eight or fewer entries the state changes nothing and stays current.
 */
using UnityEngine;
public class TaskInfo_GetTaskState : State<TaskInfo> {
    private static TaskInfo_GetTaskState m_instance;
    public TaskInfo_GetTaskState() { }
    /// <summary>
    /// The instance is created lazily on first call and shared by every TaskInfo machine after
    /// that.
    /// </summary>
    public static TaskInfo_GetTaskState Instance() {
        if(m_instance == null) {
            m_instance = new TaskInfo_GetTaskState();
        }
        return m_instance;
    }
    public override void Enter(TaskInfo entityType) {
        base.Enter(entityType);
    }
    public override void Execute(TaskInfo entityType) {
        if(!entityType.BeginTask) {
            Debug.LogWarning("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            entityType.BeginTask = true;
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInit });
            entityType.GetFSM().ChangeState(TaskInfo_Idle.Instance());
        }
        else {
            // A count above 8 means at least nine completion reports have been cached. In
            // navigation mode the order is: init update, then open the task panel, then the
            // in-view update.
            if(GameDatas.tServerUserData.taskInfoStateCaches.Count > 8 && entityType.isTaskNavtion) {
                entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInit });
                entityType.ViewInitRadio(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PANEL_OPEN, PANEL_MGR_TYPE.PANEL_MGR_TYPE_TASK);
                entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInView });
                entityType.GetFSM().ChangeState(TaskInfo_Idle.Instance());
            }
            else if(GameDatas.tServerUserData.taskInfoStateCaches.Count > 8 && !entityType.isTaskNavtion) {
                entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInit });
                TaskInfo.IsTaskSucess = true;
                if(entityType.delegateType == 0) {
                    Debug.LogWarning("更新界面更新界面更新界面更新界面更新界面更新界面更新界面更新界面更新界面 ");
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInView });
                }
                else {
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PROPERTY, new int[] { (int)TaskInfoMsg.eMsgProcessTaskInView });
                }
                entityType.ViewInitRadio(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_GET_PANEL_OPEN, PANEL_MGR_TYPE.PANEL_MGR_TYPE_TASK);
                entityType.GetFSM().ChangeState(TaskInfo_Idle.Instance());
            }
        }
        base.Execute(entityType);
    }
    public override void Exit(TaskInfo entityType) {
        base.Exit(entityType);
    }
    public override bool OnMessage(TaskInfo entityType,Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

}
