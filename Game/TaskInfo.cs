using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// 主线/支线任务面板：9个任务槽（0主线，1-8支线：升级，官邸，厢房，集市，演武场，商店，祭坛，学院），
/// 向服务器查询每个槽的任务是否完成，显示任务列表和详情，完成的任务领取奖励
/// </summary>
public class TaskInfo : BaseGameEntity
{
    private StateMachine<TaskInfo> m_pStateMachine;

    //任务槽：查询和领取都发这里的任务ID和类型（0主线 1支线）
    [HideInInspector]
    public CMD_GR_TaskInfo[] cmd_gr_taskinfo = new CMD_GR_TaskInfo[9];
    //领取奖励的任务槽
    [HideInInspector]
    public int taskinIndex;
    //领取成功后要导航到下一个任务
    [HideInInspector]
    public bool isTaskNavtion;
    //谁请求的任务信息：0 任务提醒领取奖励（打开任务面板）  -1 只刷新
    [HideInInspector]
    public int delegateType = -1;
    //第一次返回只初始化界面
    [HideInInspector]
    public bool BeginTask;
    [HideInInspector]
    public int wSubCode;  //11 查询任务状态（不锁屏：回复100/101不解锁）   2 领取奖励

    //9个任务槽的状态都返回了
    public static bool IsTaskSucess;
    //领取奖励成功
    public static bool TaskGetResucess;

    public UIScrollList _mainScrollList;
    public GameObject _mainListItem;
    /// <summary>
    /// Starts empty, so updateView's highlight loop does nothing until the list is built.
    /// </summary>
    private TaskMainItem[] _taskMainItem = new TaskMainItem[0];
    // 任务详情
    public SpriteText _Task_Name_Result;
    public SpriteText _Task_Desctiption;
    public SpriteText _Task_ITEM;
    // 领取奖励
    public UIButton _receive_btn;
    public SpriteText _receive_Text;

    //奖励类型0-6的名称，和TaskInfo_Global发奖励的顺序一样
    static string[] resourceName = { "银币", "粮草", "魔法", "能量", "精力", "荣誉", "经验" };

    void Start()
    {
        m_pStateMachine = new StateMachine<TaskInfo>(this);
        // This ID is also sent as wMainCmdID in sendPackage, so changing it changes the command
        // the server receives.
        SetID(213);
        m_pStateMachine.SetGlobalStateState(TaskInfo_Global.Instance());
        m_pStateMachine.SetCurrentState(TaskInfo_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        // The cache is created only here. getTaskInfo only clears it, so it must not run before
        // Start.
        GameDatas.tServerUserData.taskInfoStateCaches = new ArrayList();
        _receive_btn.SetValueChangedDelegate(ReceiveAwardsTaskDelegate);
        //进城先初始化任务界面（TaskInfo_GetTaskState的第一遍），再取一次任务状态，任务提醒和新手引导要用；
        //状态都回来后的那一遍才设置任务页签（回复同一帧到齐时第一遍不会把它们吃掉）
        GetFSM().ChangeState(TaskInfo_GetTaskState.Instance());
        Invoke("getTaskInfo", 0f);
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<TaskInfo> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 按用户的任务进度填好9个任务槽，清空状态缓存，向服务器查询
    /// </summary>
    public void getTaskInfo()
    {
        tagNormalMissionsSave mission = GameDatas.tServerUserData.c_gr_l.normalMission;
        //主线：cbMainJobLine是做完的主线任务数，当前任务是下一个
        setTask(0, mission.cbMainJobLine + 1u, 0);
        //支线：0表示这条线还没有做过，从第一个任务开始，否则是做完的任务的下一个（首个ID见TaskInfo_Global领取成功）
        setTask(1, sideTask(mission.cbLvlUpLine, 124), 1);
        setTask(2, sideTask(mission.cbMainBldLine, 68), 1);
        setTask(3, sideTask(mission.cbTreasuryLine, 76), 1);
        setTask(4, sideTask(mission.cbMarketLine, 84), 1);
        // A line with no progress starts at its fixed first ID. For example, cbArenaLine 0 gives
        // task 92.
        setTask(5, sideTask(mission.cbArenaLine, 92), 1);
        setTask(6, sideTask(mission.cbShopLine, 100), 1);
        setTask(7, sideTask(mission.cbAltarLine, 116), 1);
        setTask(8, sideTask(mission.cbCollegeLine, 108), 1);
        // Cleared before sending, so the replies fill the cache in slot order starting from empty.
        GameDatas.tServerUserData.taskInfoStateCaches.Clear();
        // 11 is the status query, which sends one packet for every slot.
        wSubCode = 11;
        GetFSM().ChangeState(TaskInfo_Send.Instance());
    }

    void setTask(int index, uint taskId, byte type)
    {
        cmd_gr_taskinfo[index].dwTaskID = taskId;
        cmd_gr_taskinfo[index].cbType = type;
    }

    static uint sideTask(byte line, uint first)
    {
        // byte plus 1u is computed as uint, so 255 gives 256 rather than wrapping. For example,
        // sideTask(0, 68) is 68 and sideTask(70, 68) is 71.
        return line == 0 ? first : line + 1u;
    }

    /// <summary>
    /// 创建任务列表（taskInfoStateCaches里已经返回的任务），显示一个任务的详情；
    /// 任务提醒请求的（delegateType 0）再打开任务面板
    /// </summary>
    public void createMainTask()
    {
        ArrayList caches = GameDatas.tServerUserData.taskInfoStateCaches;
        _mainScrollList.ClearList(true);
        // Sized to the replies actually cached, which can be fewer than the 9 slots.
        _taskMainItem = new TaskMainItem[caches.Count];
        for (int i = 0; i < caches.Count; i++)
        {
            TaskState tstate = (TaskState)caches[i];
            IUIListObject obj = _mainScrollList.CreateItem(_mainListItem);
            // GetComponent returns null if the item prefab has no TaskMainItem, and the next line
            // then throws.
            _taskMainItem[i] = ((IUIObject)obj).transform.GetComponent<TaskMainItem>();
            // tstate is stored as the button data, and ListItemDelegate reads it back.
            _taskMainItem[i].SetButtonDelegate(ListItemDelegate, tstate);
            _taskMainItem[i].SetSpriteText(readTask(tstate.taskId)[0]);
            _taskMainItem[i].SetSprite(tstate.taskState);
        }
        // 领取成功后显示刚领取的那个槽（已经是下一个任务），否则显示主线
        int index = isTaskNavtion ? taskinIndex : 0;
        // Skips the detail view when the index is past the cached replies. With an empty cache
        // nothing is shown.
        if (index < caches.Count)
        {
            updateView(index);
        }
        _mainScrollList.ScrollListTo(0f);
        if (delegateType == 0)
        {
            // Reset before navigating, so a later refresh does not open the panel again.
            delegateType = -1;
            initNavigationArray();
            ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISSMISS, _DissMiss);
            ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, _BringIn);
        }
    }

    /// <summary>
    /// 显示第index个任务槽的名称，描述，奖励；完成的任务显示领取按钮
    /// </summary>
    public void updateView(int index)
    {
        // taskinIndex comes from the state's own slot, not from the list position. The claim sends
        // that slot.
        TaskState tstate = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[index];
        taskinIndex = tstate.taskIndex;
        string[] task = readTask(tstate.taskId);
        _Task_Name_Result.Text = "[#567f00]" + task[0];
        _Task_Desctiption.Text = "[#9a5624]" + task[1];
        _Task_ITEM.Text = "[#d26702]奖励" + task[2];
        // The claim button and its text show only when taskState is true.
        _receive_btn.Hide(!tstate.taskState);
        _receive_Text.Hide(!tstate.taskState);
        for (int i = 0; i < _taskMainItem.Length; i++)
        {
            _taskMainItem[i].SetSelectSpriteRender(i == index);
        }
    }

    /// <summary>
    /// 从DT_TskInf读任务的 {名称, 描述, 奖励}
    /// </summary>
    string[] readTask(int taskId)
    {
        // Each field stays empty if no row matches taskId.
        string[] task = { string.Empty, string.Empty, string.Empty };
        SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_TskInf WHERE ID = '" + taskId + "'");
        tr.Commit();
        int rtype = 0; int count = 0; int equipId = 0;
        // If several rows match, the last row read wins.
        while (reader.Read())
        {
            task[0] = reader.GetString(reader.GetOrdinal("Name"));
            task[1] = reader.GetString(reader.GetOrdinal("Description"));
            rtype = System.Convert.ToInt32(reader.GetValue(reader.GetOrdinal("ResourceType")));
            count = reader.GetInt32(reader.GetOrdinal("ResourceCount"));
            equipId = reader.GetInt32(reader.GetOrdinal("RewardsID"));
        }
        // Types 0-6 are resources named from resourceName. Any other type is an item looked up by
        // RewardsID. For example, type 0 with count 500 shows "银币: 500".
        if (rtype >= 0 && rtype < resourceName.Length)
        {
            task[2] = resourceName[rtype] + ": " + count;
        }
        else
        {
            SqliteDataReader sReader = ClientSqllite.db.ExecuteQuery("SELECT Name FROM DT_EqpmntInf WHERE ID ='" + equipId + "'");
            while (sReader.Read())
            {
                task[2] = "物品: " + sReader.GetString(sReader.GetOrdinal("Name"));
            }
        }
        return task;
    }

    public void ListItemDelegate(IUIObject obj)
    {
        // The cast throws unless the delegate is wired to a UIListButton.
        UIListButton btn = (UIListButton)obj;
        TaskState tstate = (TaskState)btn.Data;
        updateView(tstate.taskIndex);
    }

    /// <summary>
    /// 领取奖励：选中的任务槽发给服务器
    /// </summary>
    public void ReceiveAwardsTaskDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_PIFF9001);
        // 2 sends only the slot at taskinIndex, which updateView set for the task on show.
        wSubCode = 2;
        GetFSM().ChangeState(TaskInfo_Send.Instance());
    }

    /// <summary>
    /// 主线任务点击事件：从日常任务切换回来，重新查询
    /// </summary>
    public void TaskMainRadioDelegate(IUIObject obj)
    {
        UIRadioBtn a = (UIRadioBtn)obj;
        // The radio button fires on both check and uncheck. Only the one becoming checked goes on.
        if (!a.Value)
            return;
        initNavigationBackArray();
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISSMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, _BringIn);
        // Cleared so the rebuilt list shows the main line, not the last claimed slot.
        isTaskNavtion = false;
        // -1 stops createMainTask from opening the panel again, since it was opened just above.
        delegateType = -1;
        getTaskInfo();
    }

    public void CmdToServer(int m_wSubCode)
    {
        // Any code other than 11 or 2 sends nothing.
        switch (m_wSubCode)
        {
            case 11:
                // 每个任务槽一个包，服务器按顺序每个返回一个完成/未完成（TaskInfo_Global按返回的个数对应任务槽）
                for (int i = 0; i < cmd_gr_taskinfo.Length; i++)
                {
                    sendPackage(m_wSubCode, GameTools.StructToBytes(cmd_gr_taskinfo[i]));
                }
                break;
            case 2:
                // taskinIndex must be 0-8, or the array index throws.
                sendPackage(m_wSubCode, GameTools.StructToBytes(cmd_gr_taskinfo[taskinIndex]));
                break;
        }
    }

    void sendPackage(int m_wSubCode, byte[] myData)
    {
        SystemPackage pkg = new SystemPackage();
        pkg.state = GameDatas.sGameState;
        // The main command is this entity's ID. The sub command picks query (11) or claim (2).
        pkg.wMainCmdID = (ushort)ID();
        pkg.wSubCmdID = (ushort)m_wSubCode;
        // The size field is a ushort, so a payload must stay under 65536 bytes.
        pkg.wDataSize = (ushort)myData.Length;
        pkg.dataObj = myData;
        MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, pkg, null);
    }

    //从城里打开任务面板（TaskRemind.initTaskInfoNavigationArray一样）
    public void initNavigationArray()
    {
        // Panel IDs as in ViewType: this brings in Task_Main, Magic_UnActived and Task_Navigation,
        // and dismisses Primary.
        BringInPkg = new int[] { 21, 15, 20 };
        DissMissPkg = new int[] { 1 };
        // New dictionaries are built on every call, so the fields always hold this navigation's
        // arrays.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
    }

    //从日常任务切换回来（DayJob.initNavigationBackArray反过来）
    public void initNavigationBackArray()
    {
        BringInPkg = new int[] { 21, 15, 20 };
        // Only the dismissed panel differs from initNavigationArray: Task_Day (22) instead of
        // Primary (1).
        DissMissPkg = new int[] { 22 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
    }
}
