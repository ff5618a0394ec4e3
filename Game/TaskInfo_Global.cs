/*
 * A TaskInfo global state that handles task messages whatever the current state is. Completion
 * reports add one TaskState per message to GameDatas' cache and send the machine to
 * TaskInfo_GetTaskState, which refreshes the view once the cache holds nine entries. A
 * reward-success message looks up the reward in the local SQLite tables, shows and applies it, and
 * advances the claimed task's mission line. It then clears the cache, requests task info again and
 * re-enters TaskInfo_GetTaskState. A reward-failure message shows an error dialog and releases the
 * screen lock without changing state.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class TaskInfo_Global : State<TaskInfo> {
    private static TaskInfo_Global m_instance;
    public TaskInfo_Global() { }
    public static TaskInfo_Global Instance() {
        if(m_instance == null) {
            m_instance = new TaskInfo_Global();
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
        //判断完成处理
        if(telegram.Msg == (int)TaskInfoMsg.eMsgProcessTaskExecute) {
            TaskState tstate = new TaskState();
            tstate.taskId = (int)(entityType.cmd_gr_taskinfo[GameDatas.tServerUserData.taskInfoStateCaches.Count].dwTaskID);
            tstate.taskState = true;
            tstate.taskType = entityType.cmd_gr_taskinfo[GameDatas.tServerUserData.taskInfoStateCaches.Count].cbType;
            tstate.taskIndex = GameDatas.tServerUserData.taskInfoStateCaches.Count;
            GameDatas.tServerUserData.taskInfoStateCaches.Add(tstate);
            // This log reads taskinIndex, not the cache index used to build the entry.
            UnityEngine.Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@完成" + entityType.cmd_gr_taskinfo[entityType.taskinIndex].cbType + " " + entityType.taskinIndex);
            entityType.GetFSM().ChangeState(TaskInfo_GetTaskState.Instance());
            return true;
        }
        //判断未完成处理
        if(telegram.Msg == (int)TaskInfoMsg.eMsgProcessTaskNotExecute) {
            TaskState tstate = new TaskState();
            tstate.taskId = (int)(entityType.cmd_gr_taskinfo[GameDatas.tServerUserData.taskInfoStateCaches.Count].dwTaskID);
            tstate.taskState = false;
            tstate.taskType = entityType.cmd_gr_taskinfo[GameDatas.tServerUserData.taskInfoStateCaches.Count].cbType;
            tstate.taskIndex = GameDatas.tServerUserData.taskInfoStateCaches.Count;
            GameDatas.tServerUserData.taskInfoStateCaches.Add(tstate);
            UnityEngine.Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@未完成" + entityType.cmd_gr_taskinfo[entityType.taskinIndex].cbType +" "+ entityType.cmd_gr_taskinfo[entityType.taskinIndex].dwTaskID);
            entityType.GetFSM().ChangeState(TaskInfo_GetTaskState.Instance());
            return true;
        }
        //领取成功返回
        if(telegram.Msg == (int)TaskInfoMsg.eMsgProcessTaskSucess) {
            TaskInfo.TaskGetResucess = true;
            int ttype = entityType.cmd_gr_taskinfo[entityType.taskinIndex].cbType;
            int taskId = (int)(entityType.cmd_gr_taskinfo[entityType.taskinIndex].dwTaskID);
            // If DT_TskInf returns no row, these stay 0. In that case rtype 0 is handled as silver
            // with a count of 0.
            int rtype = 0; int count = 0; int equipId = 0;
            Mono.Data.Sqlite.SqliteTransaction transactionN = ClientSqllite.db.SqlConnection().BeginTransaction();
            SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select ResourceType , ResourceCount ,RewardsID from DT_TskInf where ID='" + taskId + "'");
            transactionN.Commit();
            string des = string.Empty;
            // Only the last matching row counts, because each pass overwrites all three values.
            while(reader.Read()) {
                rtype = reader.GetChar(reader.GetOrdinal("ResourceType"));
                count = reader.GetInt32(reader.GetOrdinal("ResourceCount"));
                equipId = reader.GetInt32(reader.GetOrdinal("RewardsID"));
            }
            // Reward types 0 to 6 each map to a PlayerResType. UpdataViewUser gets the type, 0 and
            // the amount, and des gets the message text.
            switch(rtype) {
                case 0:
                des = "领取成功,获得" + count + "银币!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeMoney, 0, count });
                break;
                case 1:
                des = "领取成功,获得" + count + "粮草!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeMaterial, 0, count });
                break;
                case 2:
                des = "领取成功,获得" + count + "魔法!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeMagic, 0, count });
                break;
                case 3:
                des = "领取成功,获得" + count + "能量!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypePower, 0, count });
                break;
                case 4:
                des = "领取成功,获得" + count + "精力!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeEnergy, 0, count });
                break;
                case 5:
                des = "领取成功,获得" + count + "荣誉!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeHonor, 0, count });
                break;
                case 6:
                des = "领取成功,获得" + count + "经验!";
                entityType.UpdataViewUser(new int[] { (int)PlayerResType.eResTypeExp, 0, count });
                break;
            }
            // An empty des means rtype was outside 0 to 6, so the reward is an item. An equipId of
            // 0 then gives the error dialog; otherwise the item name is read from DT_EqpmntInf.
            if(des == string.Empty) {
                if(equipId == 0) {
                    entityType.dialogue(100, "领取成功,获得资源错误 " + equipId);
                }
                else {
                    string str = string.Empty;
                    SqliteDataReader sReader = ClientSqllite.db.ExecuteQuery("SELECT Name FROM DT_EqpmntInf WHERE ID ='" + equipId + "'");
                    while(sReader.Read()) {
                        str = sReader.GetString(sReader.GetOrdinal("Name"));
                    }
                    entityType.dialogue(100, "领取成功,获得物品[" + str + "]");
                }

            }
            else {
                entityType.dialogue(100, des);
            }
            // Clearing the cache after a claim makes the next round of completion reports start
            // again at index 0.
            GameDatas.tServerUserData.taskInfoStateCaches.Clear();
            switch(ttype) {
                case 0:  //主线任务
                byte cbMainJobLine = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
                UnityEngine.Debug.Log("^^^^^^^^^^^任务索引标识$$$$$$$$$$$$$$$$$$$$$$$$$$ " + entityType.taskinIndex+" taskType "+ttype);
                //要做导航到下一个任务
                entityType.isTaskNavtion = true;
                // This uses the line value read before the increment. For example, with
                // cbMainJobLine at 2, the entry's task ID becomes 3 and the line becomes 3.
                entityType.cmd_gr_taskinfo[entityType.taskinIndex].dwTaskID = cbMainJobLine + 1u;
                GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine++;
                TaskRemind.IsMainBuildFinish = false;
                TaskRemind.IsTreasuryLevelFinish = false;
                TaskRemind.moveCityResult = false;
                //表示是新手引导的最后一个任务，4.3完成，进入执行下一步，申请引导数据
                if(GameDatas.tServerUserData._CMD_GR_TeachState.State < NewUserTask.skipNumber &&
                    cbMainJobLine + 1 == 3) {
                    MessageDispatcher.Instance().DispatchMessage(1e-10f,-1,(int)GameMsgType.eGameMsgNewUserGuide,(int)NewUserGuideMsg.eMsgNewUserGuideNotifyMsg,null,-1,null);
                }
                break;
                case 1://支线任务
                entityType.isTaskNavtion = true;
                UnityEngine.Debug.Log("支线任务 :" + entityType.taskinIndex);
                // taskinIndex 1 to 8 each select one branch-line counter. A counter of 0 is set to
                // its starting ID, and any other value is incremented. For example, cbMarketLine
                // goes from 0 to 84 on the first claim and from 84 to 85 on the next. Any other
                // index changes no counter.
                switch(entityType.taskinIndex) {
                    case 1:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbLvlUpLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbLvlUpLine = 124;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbLvlUpLine++;
                    }
                    break;
                    case 2:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbMainBldLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbMainBldLine = 68;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbMainBldLine++;
                    }
                    break;
                    case 3:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbTreasuryLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbTreasuryLine = 76;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbTreasuryLine++;
                    }
                    break;
                    case 4:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbMarketLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbMarketLine = 84;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbMarketLine++;
                    }
                    break;
                    case 5:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbArenaLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbArenaLine = 92;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbArenaLine++;
                    }
                    break;
                    case 6:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbShopLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbShopLine = 100;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbShopLine++;
                    }
                    break;
                    case 7:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbAltarLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbAltarLine = 116;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbAltarLine++;
                    }
                    break;
                    case 8:
                    if(GameDatas.tServerUserData.c_gr_l.normalMission.cbCollegeLine == 0) {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbCollegeLine = 108;
                    }
                    else {
                        GameDatas.tServerUserData.c_gr_l.normalMission.cbCollegeLine++;
                    }
                    break;
                }
                break;
            }
            // The task type read before the switch is written back to the claimed entry.
            entityType.cmd_gr_taskinfo[entityType.taskinIndex].cbType = (byte)ttype;
            // The screen lock is released before task info is requested again, and the machine
            // then re-enters TaskInfo_GetTaskState.
            entityType.closeScreenLock();
            entityType.getTaskInfo();
            entityType.GetFSM().ChangeState(TaskInfo_GetTaskState.Instance());
            return true;
        }
        //领取失败返回
        if(telegram.Msg == (int)TaskInfoMsg.eMsgProcessTaskSucessFail) {
            // The telegram's payload is parsed only to log the server's error code. The machine
            // stays in its current state, so the claim can be tried again.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            CMD_GR_TaskInfoE tInfo = (CMD_GR_TaskInfoE)GameTools.BytesToStruct(package.dataObj,typeof(CMD_GR_TaskInfoE));
            entityType.dialogue(100,"领取任务奖励失败,请重新尝试!");
            UnityEngine.Debug.Log("领取失败"+ tInfo.lErrorCode);
            entityType.closeScreenLock();
            return true;
        }
        // Messages that match none of the four task codes fall through to the base state's
        // handling.
        return base.OnMessage(entityType,telegram);
    }
}
