// 全局状态机
using System;
using UnityEngine;

/// <summary>  
/// 全局状态机
/// </summary>  
public class DayJob_Global : State<DayJob>
{

    /// <summary>
    /// Created on the first call to Instance and reused after that. The state has no other fields,
    /// so this one object serves every DayJob passed in.
    /// </summary>
    private static DayJob_Global m_instance;
    public DayJob_Global() { }

    /// <summary>
    /// Lazily builds the shared instance and returns it. State changes such as
    /// ChangeState(...Instance()) depend on always getting this same object.
    /// </summary>
    public static DayJob_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DayJob_Global();
        }

        return m_instance;
    }


    /// <summary>
    /// Enter, Execute and Exit only defer to the base State. All of this state's work is done in
    /// OnMessage.
    /// </summary>
    public override void Enter(DayJob entityType)
    {
        base.Enter(entityType);
    }


    public override void Execute(DayJob entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(DayJob entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Every handled reply closes the screen lock and returns true, except unmatched DayJobError
    /// codes; those fall through without closing it.
    /// </summary>
    public override bool OnMessage(DayJob entityType, Telegram telegram)
    {
        
        //客户端接受服务器返回的任务信息
        if (telegram.Msg == CMD_GR.CMD_GR_DayJobListInfo)
        {
            // The payload must be a SystemPackage whose dataObj holds the raw reply bytes. The
            // explicit cast throws InvalidCastException for any other type.
            SystemPackage msgObj = (SystemPackage)telegram._BehaObj;

            CMD_GR_DayJobListInfo cmd_gr_dayJobListInfo = (CMD_GR_DayJobListInfo)GameTools.BytesToStruct(msgObj.dataObj, typeof(CMD_GR_DayJobListInfo));
            // The parsed list is kept in GameDatas.tServerUserData. The CMD_GR_FinishDayJobSueecss
            // handler later reads TokenJobId from it to look up the reward.
            GameDatas.tServerUserData.cmd_gr_dayJobListInfo = cmd_gr_dayJobListInfo;
            // These logs index JobId 0 to 3, so the parsed array must hold at least four entries.
            // Otherwise an IndexOutOfRangeException is thrown before the lock is closed.
            Debug.Log("获取任务列表{1}" + cmd_gr_dayJobListInfo.JobId[0]);
            Debug.Log("获取任务列表{2}" + cmd_gr_dayJobListInfo.JobId[1]);
            Debug.Log("获取任务列表{3}" + cmd_gr_dayJobListInfo.JobId[2]);
            Debug.Log("获取任务列表{4}" + cmd_gr_dayJobListInfo.JobId[3]);
            Debug.Log("当前正在执行的任务的ID" + cmd_gr_dayJobListInfo.TokenJobId);
            Debug.Log("当前任务完成的阶段" + cmd_gr_dayJobListInfo.TokenJobStep);
            Debug.Log("完成的次数" + cmd_gr_dayJobListInfo.Completed);
            // The list counts as empty only when all four IDs are zero. For example, JobId
            // {0,0,0,5} leaves isNotTask false.
            bool isNotTask = false;
            if (cmd_gr_dayJobListInfo.JobId[0] == 0 && cmd_gr_dayJobListInfo.JobId[1] == 0 && cmd_gr_dayJobListInfo.JobId[2] == 0 && cmd_gr_dayJobListInfo.JobId[3] == 0)
            {
                isNotTask = true;
            }
            GameDatas.tServerUserData.cmd_gr_dayJobListInfo = cmd_gr_dayJobListInfo;
            // Both branches make the same four view calls. They initialise the day-job list view,
            // refresh its items, and register the entity's _DissMiss and _BringIn methods as
            // navigation callbacks. When the list is empty, the level-15 notice is also shown.
            if (!isNotTask)
            {
                entityType.ViewInitRadio((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_DayJob_InitItemLstView, (PANEL_MGR_TYPE)PANEL_MGR_TYPE.PanelMgr_DayJob);
				entityType.UpdataViewItem((NAVIGATION_MESSAGE)(MSG_TYPE.Msg_PanelMgr_DayJob_UpdataItemLstView), new int[] { (int)PANEL_MGR_TYPE.PanelMgr_DayJob });
                entityType.ViewNavigation((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_Nav_DissMiss, (Action)entityType._DissMiss);
                entityType.ViewNavigation((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_Nav_BringIn, (Action)entityType._BringIn);
            }
            else
            {
               entityType.ViewInitRadio((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_DayJob_InitItemLstView, (PANEL_MGR_TYPE)PANEL_MGR_TYPE.PanelMgr_DayJob);
			   entityType.UpdataViewItem((NAVIGATION_MESSAGE)(MSG_TYPE.Msg_PanelMgr_DayJob_UpdataItemLstView), new int[] { (int)PANEL_MGR_TYPE.PanelMgr_DayJob });
               entityType.ViewNavigation((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_Nav_DissMiss, (Action)entityType._DissMiss);
               entityType.ViewNavigation((NAVIGATION_MESSAGE)MSG_TYPE.Msg_PanelMgr_Nav_BringIn, (Action)entityType._BringIn);
               entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "官邸15级开启日常任务!");
            }
            // The lock is closed only after the views are updated.
            entityType.closeScreenLock();
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_RefreshDayJobList)
        {
            // The refresh reply has the same layout as the list-info reply and is parsed the same
            // way.
            SystemPackage msgObj = (SystemPackage)telegram._BehaObj;
            // The entity's own copy is reset to a default struct. The parsed reply is stored only
            // in GameDatas.
            entityType.cmd_gr_dayJobListInfo = new CMD_GR_DayJobListInfo();
            CMD_GR_DayJobListInfo cmd_gr_dayJobListInfo = (CMD_GR_DayJobListInfo)GameTools.BytesToStruct(msgObj.dataObj, typeof(CMD_GR_DayJobListInfo));
            Debug.Log("刷新任务列表{1}" + cmd_gr_dayJobListInfo.JobId[0]);
            Debug.Log("刷新任务列表{2}" + cmd_gr_dayJobListInfo.JobId[1]);
            Debug.Log("刷新任务列表{3}" + cmd_gr_dayJobListInfo.JobId[2]);
            Debug.Log("刷新任务列表{4}" + cmd_gr_dayJobListInfo.JobId[3]);
            Debug.Log("当前正在执行的任务的ID" + cmd_gr_dayJobListInfo.TokenJobId);
            Debug.Log("当前任务完成的阶段" + cmd_gr_dayJobListInfo.TokenJobStep);
            Debug.Log("完成的次数" + cmd_gr_dayJobListInfo.Completed);
            bool isNotTask = false;
            if (cmd_gr_dayJobListInfo.JobId[0] == 0 && cmd_gr_dayJobListInfo.JobId[1] == 0 && cmd_gr_dayJobListInfo.JobId[2] == 0 && cmd_gr_dayJobListInfo.JobId[3] == 0)
            {
                isNotTask = true;
            }
            GameDatas.tServerUserData.cmd_gr_dayJobListInfo = cmd_gr_dayJobListInfo;
            // On refresh, only the item list is updated. The list view is not re-created and
            // navigation callbacks are not registered again.
            if (!isNotTask)
            {
                entityType.UpdataViewItem((NAVIGATION_MESSAGE)(MSG_TYPE.Msg_PanelMgr_DayJob_UpdataItemLstView), new int[] { (int)PANEL_MGR_TYPE.PanelMgr_DayJob });
            }
            else
            {
                // With an empty list, only the notice is shown and the item view keeps its
                // previous contents.
                entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "官邸15级开启日常任务!");
            }
            entityType.closeScreenLock();
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_NotDayJobList)
        {
            // Shows the no-task-list notice, closes the lock and reports the message as handled.
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "当前没有任务列表");
            entityType.closeScreenLock();
            Debug.Log("当前没有任务列表");
            return true;
        }
        else if (telegram.Msg == (byte)OfficeStage.OfficeStage_NotOpen)
        {
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "官邸15级开启日常任务!");
            entityType.closeScreenLock();
            Debug.Log("当前等级不够15级");
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_ReceiveDayJobSueecss)
        {
            // A successful claim moves the machine to DayJob_UpdateButtonState. That state sets
            // wSubCode to 1 and passes to DayJob_Send, which sends the request and then settles in
            // DayJob_Idle.
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取任务成功!");
            entityType.GetFSM().ChangeState(DayJob_UpdateButtonState.Instance());
            entityType.closeScreenLock();
            Debug.Log("领取任务成功");
            return true;
        }
        else if (telegram.Msg == (byte)TaskCompletedTimes.TaskCompletedTimes_Nothave)
        {
            // Only the notice about the daily limit of six is shown here. No count is checked on
            // the client.
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "每天最多可完成6个日常任务!");
            entityType.closeScreenLock();
            Debug.Log("今天的领取次数已经用完");
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_ReceiveDayJobInvalidity)
        {
            // Shows that the claimed job is invalid, closes the lock and returns true.
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取的任务无效或非法或不存在");
            entityType.closeScreenLock();
            Debug.Log("领取的任务无效或非法或不存在");
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_DayJobError)
        {
            // The error reply has its own struct. Its dwErrorID is compared against
            // DayJobErrorType values cast to byte.
            SystemPackage msgObj = (SystemPackage)telegram._BehaObj;
            CMD_GR_DayJobError cmd_gr_DayJobError = (CMD_GR_DayJobError)GameTools.BytesToStruct(msgObj.dataObj, typeof(CMD_GR_DayJobError));
            Debug.Log("cmd_gr_DayJobError " + cmd_gr_DayJobError.dwErrorID);
            // Four error codes are handled. Any other code matches no branch and continues to the
            // base.OnMessage call at the end of the method.
            if (cmd_gr_DayJobError.dwErrorID == (byte)DayJobErrorType.DayJobErrorType_GetDayJobListError)
            {
                entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "1-获取任务列表时异常");
                entityType.closeScreenLock();
                Debug.Log("1-获取任务列表时异常 ");
                return true;
            }
            else if (cmd_gr_DayJobError.dwErrorID == (byte)DayJobErrorType.DayJobErrorType_RefreshDayJobListError)
            {
                entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "2-刷新任务列表时异常");
                entityType.closeScreenLock();
                Debug.Log("2-刷新任务列表时异常");
                return true;
            }
            else if (cmd_gr_DayJobError.dwErrorID == (byte)DayJobErrorType.DayJobErrorType_ReceiveError)
            {
                entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "3-领取任务时");
                entityType.closeScreenLock();
                Debug.Log("3-领取任务时");
                return true;
            }
            else if (cmd_gr_DayJobError.dwErrorID == (byte)DayJobErrorType.DayJobErrorType_DatabaseError)
            {
                entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "4-查询异常");
                entityType.closeScreenLock();
                Debug.Log("4-查询异常");
                return true;
            }
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_RefreshDayJobIng)
        {
            // Tells the player a job is already in progress, closes the lock and returns true.
            entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "任务正在进行中,无法领取!");
            entityType.closeScreenLock();
            Debug.Log(" 任务正在进行中 ");
            return true;
        }
        else if (telegram.Msg == CMD_GR.CMD_GR_FinishDayJobSueecss)
        {
            Debug.Log("领取成功 ");

            // The job whose reward is paid is TokenJobId from the list last stored by the
            // list-info or refresh handler.
            CMD_GR_DayJobListInfo gr_dayJobListInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;
            // The query runs inside a transaction that is committed right after ExecuteReader,
            // before any row is read. The job id is bound through the @id parameter, not pasted
            // into the SQL text.
            Mono.Data.Sqlite.SqliteTransaction tran = ClientSqllite.db.SqlConnection().BeginTransaction();
            Mono.Data.Sqlite.SqliteCommand queryCommand = ClientSqllite.db.SqlConnection().CreateCommand();
            queryCommand.Transaction = tran;
            queryCommand.CommandText = "SELECT * FROM DT_DlyTskInf WHERE ID = @id";
            queryCommand.Parameters.AddWithValue("@id", gr_dayJobListInfo.TokenJobId);
            Mono.Data.Sqlite.SqliteDataReader readerresult = queryCommand.ExecuteReader();
            tran.Commit();
            // Both values default to zero. If no row matches the id, case 0 runs and reports a
            // silver reward of 0.
            int resourcesType = 0;
            int resourcesCount = 0;
            // If several rows share the id, the values from the last row read are used.
            while (readerresult.Read())
            {
                resourcesType = readerresult.GetInt32(readerresult.GetOrdinal("ResourceType"));
                resourcesCount = readerresult.GetInt32(readerresult.GetOrdinal("ResourceCount"));
            }
            // ResourceType selects the resource: 0 silver, 1 food, 2 magic, 3 energy, 4 spirit, 5
            // honor, 6 exp, 7 gold. Any other value shows nothing and changes no resource, but the
            // lock is still closed.
            switch (resourcesType)
            {
                case 0:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "银币!");
                    // The array passed is {resource kind, 0, amount}. For example, ResourceType 1
                    // with ResourceCount 500 shows "获得500粮草" and passes {USER_FOOD, 0, 500}.
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_SILVER, 0, resourcesCount });
                    break;
                case 1:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "粮草!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_FOOD, 0, resourcesCount });
                    break;
                case 2:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "魔法!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_MAGIC, 0, resourcesCount });
                    break;
                case 3:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "能量!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_ENERGY, 0, resourcesCount });
                    break;
                case 4:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "精力!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_SPIRIT, 0, resourcesCount });
                    break;
                case 5:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "荣誉!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_HONOR, 0, resourcesCount });
                    break;
                case 6:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取奖励成功,获得" + resourcesCount + "经验!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_EXP, 0, resourcesCount });
                    break;
                case 7:
                    entityType.dialogue((int)(PANEL_MGR_TYPE.PanelMgr_User), "领取成功,获得" + resourcesCount + "金币!");
                    entityType.UpdataViewUser(new int[] { (int)USER_TYPE.USER_GOLD, 0, resourcesCount });
                    break;
                default:
                    break;
            }
            // Unlike the other handlers this one does not dispose the reader or command.
            entityType.closeScreenLock();
            return true;
        }
        // Messages not matched above, including unmatched error codes, are left to the base State.
        return base.OnMessage(entityType, telegram);
    }

}
