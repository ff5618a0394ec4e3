/*
 * Defines the states of the BuildingLevelUp entity's state machine, which handle server replies
 * about building upgrades, user info and city moves. BuildingLevelUp_Global turns each reply
 * telegram into updates of GameDatas.tServerUserData, static success flags on BuildingLevelUp,
 * dialogues and panel navigation, and releases the screen lock for most outcomes.
 * BuildingLevelUp_Send sends entityType.wSubCode once the session is in play state, then returns
 * to BuildingLevelUp_Idle. CdLogic and ActiveButton each run one action on their next Execute and
 * then go back to idle.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// 玩家进入游戏，建筑状态以及经验和钱时间请求
/// </summary>
/// 
public class BuildingLevelUp_Global : State<BuildingLevelUp>
{
    private static BuildingLevelUp_Global m_instance;

    public BuildingLevelUp_Global()
    {
    }
    /// <summary>
    /// Lazily creates one shared instance. The state holds no entity data, so every BuildingLevelUp
    /// entity can use it.
    /// </summary>
    public static BuildingLevelUp_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingLevelUp_Global();
        }

        return m_instance;
    }
    public override void Enter(BuildingLevelUp entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(BuildingLevelUp entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(BuildingLevelUp entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Looks up the task tied to the next main level: DT_MnsnInf gives the TaskID for mainLevel +
    /// 1, and DT_TskInf gives its Name. With several rows the last name is kept; with none,
    /// string.Empty is returned.
    /// </summary>
    public string GetTaskName(int mainLevel)
    {
        string TaskName = string.Empty;
        SqliteTransaction BeginTransaction = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("SELECT Name FROM DT_TskInf WHERE ID=( SELECT TaskID FROM DT_MnsnInf WHERE Level = '"+(mainLevel+1)+"')");
        BeginTransaction.Commit();
        while (dr.Read())
        {            
            TaskName = dr.GetString(dr.GetOrdinal("Name"));            
        }
        return TaskName;
    }   

    public override bool OnMessage(BuildingLevelUp entityType, Telegram telegram)
    {
        // When the session closes, the back dictionaries stored earlier are navigated, with
        // bring-in dispatched before dismiss.
        if (telegram.Msg == (int)GameConstValue.GAME_MSG.Game_Msg_SessionClosed)
        {
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN_BACK,
                entityType._BringInBack);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN_BACK,
                entityType._DissMissBack);
            return true;
        }
        //登录建筑情况相应
        if (telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_BuildingLevelUp_Success)
        {            
            // BuildingType selects which static success flag to set. Types outside 1 to 7 set no
            // flag but still refresh the level view and unlock.
            switch (entityType.BuildingType)
            {
                case 1:
                    // The tutorial message is dispatched only when cbMainLevel + 1 equals 15, that
                    // is a stored level of 14, and the teach state is below
                    // NewUserTask.skipNumber.
                    BuildingLevelUp.mainBuildingLvUpSucess = true;
                    // 新手任务检测                     
                    int mainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
                    Debug.LogWarning("  Level +1  " + (mainLevel + 1) + " " + GameDatas.tServerUserData._CMD_GR_TeachState.State + " " + NewUserTask.skipNumber);
                    // 跳过新手任务，或者已经完成不用提示
                    if ((mainLevel + 1) == 15 && GameDatas.tServerUserData._CMD_GR_TeachState.State < NewUserTask.skipNumber)
                        MessageDispatcher.Instance().DispatchMessage(1e-12f, -1, (int)UINavigationState.UINavigationState_MainBuildingLayerState_Netsuccess, 7, null, (int)UINavigationState.UINavigationState_Error, null); 
                    break;
                case 2:
                    BuildingLevelUp.treasuryBuildingLvUpSucess = true;
                    break;
                case 3:
                    BuildingLevelUp.collegeBuildingLvUpSucess = true;
                    // For the college, the teach state is checked first. Then cbCollegeLevel + 1
                    // must be 10 and the player level at least 10; for example, a college at 9
                    // with player level 12 triggers the message.
                    if (GameDatas.tServerUserData._CMD_GR_TeachState.State < NewUserTask.skipNumber)
                    {
                        int college = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
                        int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
                        // 跳过新手任务，或者已经完成不用提示
                        if ((college + 1) == 10 && level>=10)
                            MessageDispatcher.Instance().DispatchMessage(1e-12f, -1, (int)UINavigationState.UINavigationState_MainBuildingLayerState_Netsuccess, 8, null, (int)UINavigationState.UINavigationState_Error, null); 
                    }
                    break;
                case 4:
                    BuildingLevelUp.arenaBuildingLvUpSucess = true;
                    break;
                case 5:
                    BuildingLevelUp.shopBuildingLvUpSucess = true;
                    break;
                case 6:
                    BuildingLevelUp.marketBuilingLvUpSucess = true;
                    break;
                case 7:
                    BuildingLevelUp.altarBuildingLvUpSucess = true;
                    break;
            }            
            // Every success path refreshes the level view for this building type and releases the
            // screen lock.
            entityType.UpdataViewBuildLevel(entityType.BuildingType);
            entityType.closeScreenLock();
            Debug.Log("升级成功收到消息");
            return true;
        }
        //登录建筑情况相应
        if (telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_BuildingLevelUp_Error)
        {
            SystemPackage receievePackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_BuildingError buildingError = (CMD_GR_BuildingError)GameTools.BytesToStruct(receievePackage.dataObj,
                typeof(CMD_GR_BuildingError));
            // Each known error code shows a dialogue and unlocks the screen. Code 2 instead hands
            // over to BuildingLevelUp_CdLogic, which shows its message on its next Execute. Other
            // codes match no branch, so they continue through the checks below and finally reach
            // base.OnMessage.
            int error = (int)buildingError.dwErrorID;
            if (error == 1)
            {
                Debug.Log("资源不足");
                entityType.dialogue(100, "升级失败,银币不足!");
                // 显示解锁屏幕
                entityType.closeScreenLock();
                return true;
            }
            if (error == 2)
            {
                Debug.Log("建筑可用CD时间已满,请在CD界面清除时间,或者购买更多的建筑列队!");
                // The CD panel is opened by CdLogic, not here. This branch only changes state and
                // unlocks the screen.
                entityType.GetFSM().ChangeState(BuildingLevelUp_CdLogic.Instance());
                // 显示解锁屏幕
                entityType.closeScreenLock();
                return true;
            }
            if (error == 3)
            {
                Debug.Log("查询建筑信息失败");
                entityType.dialogue(100, "升级失败,请重试!");
                // 显示解锁屏幕
                entityType.closeScreenLock();
                return true;
            }
            if (error == 4)
            {
                Debug.Log("超出官邸等级");
                entityType.dialogue(100, "建筑等级不能超过官邸等级,请优先升级官邸!");
                // 显示解锁屏幕
                entityType.closeScreenLock();
                return true;
            }
            if (error==11)
            {
                // The required task is looked up for the level after the current main level.
                int mainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
                string text = GetTaskName(mainLevel);
                entityType.dialogue(100, "任务不满足,必须完成" + text + "主线任务!");
                entityType.closeScreenLock();
                Debug.Log("任务不满足");
                return true;
            }
            if (error == 5)
            {
                entityType.dialogue(100, "建筑已经达到最高等级不需要升级");
                entityType.closeScreenLock();
                Debug.Log("建筑已经达到最高等级不需要升级");
                return true;
            }            
        }
        //个人信息
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_UserInfo_Result))
        {
            SystemPackage receievePackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_BuildingUserInfo cmd_gr_buildUserInfo = (CMD_GR_BuildingUserInfo)GameTools.BytesToStruct(receievePackage.dataObj,
                typeof(CMD_GR_BuildingUserInfo));
            // The whole reply replaces the stored user info before the view update below reads it.
            GameDatas.tServerUserData.cmd_gr_buildUserInfo = cmd_gr_buildUserInfo;
            Debug.Log("用户标识 \t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.dwUserID);
            Debug.Log("职业 \t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbOccupation);
            Debug.Log("所属国家\t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbCountry);
            Debug.Log("角色官职\t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbGovenmentPos);
            Debug.Log("状态 \t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.lState);
            Debug.Log("等级\t\t\t:" + GameDatas.tServerUserData.cmd_gr_buildUserInfo.dwLevel);            
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[]{ 49 });
            // Package 49 is brought in and packages 33 and 43 are dismissed, with dismiss
            // dispatched first.
            entityType.BringInPkg = new int[]{49};
            entityType._BringIn = new Dictionary<int, int[]>();
            entityType._BringIn.Add(0,entityType.BringInPkg);
            entityType.DissMissPkg = new int[] { 33, 43 };
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
               entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN,
               entityType._BringIn);
            return true;
        }
        // 迁城返回结果
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Success))
        {
            GameDatas.tServerUserData.moveCityResult = true;
            // The new city number comes from entityType.cmd_gr_buildingmove rather than from the
            // telegram, and is narrowed to a byte.
            GameDatas.tServerUserData.c_gr_l.cbCityNumber = (byte)entityType.cmd_gr_buildingmove.dwCityNumber;            
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 30 });
            entityType.UpdateViewUserContry(NAVIGATION_MESSAGE.NAVIGATION_USER_CONTRY);
            Debug.Log("迁城成功");
            entityType.dialogue(100, "搬迁成功,您已在新的地域,可以在世界地图中查看!");
            entityType.closeScreenLock();
            return true;
        }

        // 迁城错误结果「查询迁城错误 建筑升级错误 迁城未知错误」
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Error))
        {
            // The three move-city error messages show the same dialogue; only this one also clears
            // moveCityResult.
            GameDatas.tServerUserData.moveCityResult = false;
            Debug.Log("迁城失败");
            entityType.dialogue(100, "迁城失败!请重新尝试!");
            entityType.closeScreenLock();
            return true;
        }

        // Bad city records and bad area records (below) only differ in their log text; the player
        // sees the same retry dialogue.
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Error_PathRecord))
        {            
            Debug.Log("城池信息异常");
            entityType.dialogue(100, "迁城失败!请重新尝试!");
            entityType.closeScreenLock();
            return true;
        }

        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Error_AreaPathRecord))
        {            
            Debug.Log("区域信息异常");
            entityType.dialogue(100, "迁城失败!请重新尝试!");
            entityType.closeScreenLock();
            return true;
        }


        // 收到城池信息包列表构建结束
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Success_PathRecord_State_End))
        {            
            // Ends the stream of area records: the list view is refreshed and the existing
            // _DissMiss and _BringIn dictionaries are navigated again, so they must already hold
            // the wanted packages. The screen lock stays on.
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_LIST,new int[]{34});    
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
                 entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN,
                entityType._BringIn);
            Debug.Log(" 结束接收城池信息不要解锁");
            return true;
        }

        // 开始接收城池信息信息
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_MoveCity_Success_PathRecord))
        {
            SystemPackage receievePackage = (SystemPackage)telegram._BehaObj;
            // Each record telegram carries one area entry, deserialized from the package bytes.
            CMD_GR_BuildingAreaInfo cmd_gr_buildAreaInfo = (CMD_GR_BuildingAreaInfo)GameTools.BytesToStruct(
                receievePackage.dataObj, typeof(CMD_GR_BuildingAreaInfo));
             Debug.Log("用户表示   " + cmd_gr_buildAreaInfo.dwUserID);
             Debug.Log("城池位置     " + cmd_gr_buildAreaInfo.wCityPos);
             Debug.Log("角色等级     " + cmd_gr_buildAreaInfo.dwLevel);
             Debug.Log("受攻击次数   " + cmd_gr_buildAreaInfo.dwCount);
             Debug.Log("PVP保护时间  " + cmd_gr_buildAreaInfo.dwTime);
             Debug.Log("能否被攻击   " + cmd_gr_buildAreaInfo.bCanBeAtk);            
            // Each area record is appended in arrival order; nothing in this handler clears
            // _pathActors.
            entityType._pathActors.Add(cmd_gr_buildAreaInfo);
            return true;
        }

        //  按钮点击后响应的事件按钮
        if ((telegram.Msg == (int)GameNetHandleType.BuildingLevelUp_MsgState.State_Active_Button))
        {
            // The panel buttons are opened later, on BuildingLevelUp_ActiveButton's next Execute.
            entityType.GetFSM().ChangeState(BuildingLevelUp_ActiveButton.Instance());
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

public class BuildingLevelUp_Send : State<BuildingLevelUp>
{
    private static BuildingLevelUp_Send m_instance;

    public BuildingLevelUp_Send()
    { 
    }
    public static BuildingLevelUp_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingLevelUp_Send();
        }

        return m_instance;
    }

    public override void Enter(BuildingLevelUp entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BuildingLevelUp entityType)
    {
        // Sends only while the session for sGameState is in play state; otherwise it stays here
        // and checks again on the next Execute. It returns to idle right after sending, so each
        // request goes out once.
        if (SessionPool.GetClientState(GameDatas.sGameState) == NetConstDefine.SERVER_STATE_STATUS_PLAY)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(entityType.wSubCode);
            entityType.GetFSM().ChangeState(BuildingLevelUp_Idle.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(BuildingLevelUp entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BuildingLevelUp entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);

    }
}

/// <summary>
/// 对建筑物状态的CD进行控制建筑推倒建造的步骤控制
/// </summary>
/// 
public class BuildingLevelUp_CdLogic : State<BuildingLevelUp>
{
    private static BuildingLevelUp_CdLogic m_instance;

    public BuildingLevelUp_CdLogic()
    {
    }
    public static BuildingLevelUp_CdLogic Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingLevelUp_CdLogic();
        }

        return m_instance;
    }

    public override void Enter(BuildingLevelUp entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BuildingLevelUp entityType)
    {
        // Runs once: shows the CD-full dialogue, calls CloseLevelPanelAndOpenCdPanel with false,
        // then returns to idle.
        entityType.dialogue(100, "建筑可用CD时间已满,请在CD界面清除时间,或者购买更多的建筑列队!");
        entityType.CloseLevelPanelAndOpenCdPanel(false);
        entityType.GetFSM().ChangeState(BuildingLevelUp_Idle.Instance());
        base.Execute(entityType);
    }

    public override void Exit(BuildingLevelUp entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BuildingLevelUp entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// IDEL 状态 因为不属于任何一个界面接收到的包，所以只能将消息disspatch
/// 回到父类去处理，属于弃婴
/// </summary>
/// 
public class BuildingLevelUp_Idle : State<BuildingLevelUp>
{
    private static BuildingLevelUp_Idle m_instance;

    public BuildingLevelUp_Idle()
    { 
    }
    public static BuildingLevelUp_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingLevelUp_Idle();
        }

        return m_instance;
    }
    public override void Enter(BuildingLevelUp entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(BuildingLevelUp entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(BuildingLevelUp entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BuildingLevelUp entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

public class BuildingLevelUp_ActiveButton : State<BuildingLevelUp>
{
    private static BuildingLevelUp_ActiveButton m_instance;

    public BuildingLevelUp_ActiveButton()
    {        
    }
    public static BuildingLevelUp_ActiveButton Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingLevelUp_ActiveButton();
        }

        return m_instance;
    }

    public override void Enter(BuildingLevelUp entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BuildingLevelUp entityType)
    {
        // Runs once: opens the panel buttons, then returns to idle so they are not opened again on
        // later frames.
        entityType.openPnelButtons();
        entityType.GetFSM().ChangeState(BuildingLevelUp_Idle.Instance());
        base.Execute(entityType);
    }

    public override void Exit(BuildingLevelUp entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BuildingLevelUp entityType,Telegram telegram)
    {        
        return base.OnMessage(entityType, telegram);
     }
}
