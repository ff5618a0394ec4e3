/*
 * Drives the daily-task panel: a state machine registered with the entity manager is ticked every
 * frame, and the server job list in GameDatas.tServerUserData is turned into scroll-list rows and
 * a detail panel. createItem looks up each non-zero job id in the local SQLite table DT_DlyTskInf
 * and caches the row by slot in _dayJobInfo. It then builds one list item per job and refreshes
 * row sprites, buttons and detail text for slot 0. Button handlers set wSubCode, dwJobId and
 * dwButtonIndex and switch the machine to DayJob_Send, while CmdToServer packs a SystemPackage
 * under this entity's ID and dispatches it.
 */
using System.Collections;
using UnityEngine;
using System.Data;
using System.Collections.Generic;
using Mono.Data.Sqlite;


public class DayJob : BaseGameEntity
{
    /// <summary>
    /// Created in Start; Update ticks it each frame and HandleMessage forwards telegrams to it.
    /// </summary>
    private StateMachine<DayJob> m_pStateMachine;

    public CMD_GR_DayJobListInfo? cmd_gr_dayJobListInfo;
    public UIScrollList _dayScrollList;
    public GameObject _dayListItem;
    /// <summary>
    /// Indexed by JobId slot; createItem assigns only slots whose job id is non-zero, so the others
    /// stay null, which is why ListItemDelegate null-checks.
    /// </summary>
    private TaskDayItem[] _taskDayItem;
    /// <summary>
    /// Database rows indexed by the same JobId slot, read by updateView, updateViewData and
    /// updateViewButton.
    /// </summary>
    private DayJobInfo[] _dayJobInfo;
    // 任务名称
    public SpriteText _taskName;
    public SpriteText _Task_Name_Result;
    public SpriteText _Task_Desctiption;
    public SpriteText _Task_ITEM;
    [HideInInspector]
    public int wSubCode;  //1 请求任务列表    2 请求任务列表返回    3 请求接取任务   4奖励领取  

    // 接取任务
    public UIButton _accept_btn;
    public SpriteText _accept_Text;

    // 领取奖励
    public UIButton _receive_btn;
    public SpriteText _receive_Text;
    //已经接受的任务
    public int currSelectTaskIndex;
    //任务信息
    [HideInInspector]
    public int dwJobId;
    [HideInInspector]
    public int dwButtonIndex;

    void Start()
    {
        // Both per-slot arrays hold four entries and are indexed directly by JobId position, so
        // JobId is expected to have at most four entries.
        _taskDayItem = new TaskDayItem[4];
        _dayJobInfo = new DayJobInfo[4];
        m_pStateMachine = new StateMachine<DayJob>(this);
        // This ID becomes wMainCmdID of every packet built in CmdToServer, and it is set before
        // the entity is registered.
        SetID(212);
        // Global and initial states are set before the first Update ticks the machine.
        m_pStateMachine.SetGlobalStateState(DayJob_Global.Instance());
        m_pStateMachine.SetCurrentState(DayJob_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<DayJob> GetFSM()
    {
        return m_pStateMachine;
    }

    public void createDayJobItem()
    {
        StartCoroutine(createItem());
    }

  // 创建item
    public IEnumerator createItem()
    {
        CMD_GR_DayJobListInfo dayInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;

        bool IsAccept = false;

        // IsAccept ends true if any slot holds a non-zero job id.
        int AcceptLength = dayInfo.JobId.Length;
        for (int i = 0; i < AcceptLength; i++)
        {
            if (dayInfo.JobId[i] != 0)
            {
                IsAccept = true;
            }
        }
        // With no non-zero ids, including an empty JobId, both buttons are hidden and all texts
        // blanked, but the scroll list is not cleared.
        if (!IsAccept)
        {
            _accept_btn.Hide(true);
            _accept_Text.Hide(true);

            _receive_btn.Hide(true);
            _receive_Text.Hide(true);

            _Task_Name_Result.Text = string.Empty;
            _Task_Desctiption.Text = string.Empty; 
            _Task_ITEM.Text = string.Empty;
            _taskName.Text = string.Empty;
        }
        else
        {
            _taskName.Text = "[#0277d2]名称";
            // Both buttons start hidden; updateViewButton(0) below decides which one to show.
            _accept_btn.Hide(true);
            _accept_Text.Hide(true);

            _receive_btn.Hide(true);
            _receive_Text.Hide(true);

            int length = dayInfo.JobId.Length;
            for (int i = 0; i < length; i++)
            {
                if (dayInfo.JobId[i] == 0)
                    continue;

                // Each job gets its own transaction and command, with the id bound as a string
                // parameter.
                SqliteTransaction userSqlTrans = ClientSqllite.db.SqlConnection().BeginTransaction();
                SqliteCommand query = ClientSqllite.db.SqlConnection().CreateCommand();
                query.Transaction = userSqlTrans;
                query.CommandText = "SELECT * FROM DT_DlyTskInf WHERE ID = @id";
                query.Parameters.AddWithValue("@id", dayInfo.JobId[i].ToString());
                SqliteDataReader reader = query.ExecuteReader();
                userSqlTrans.Commit();
                // If several rows match, the last one wins; if none match, the slot keeps whatever
                // values it held before.
                while (reader.Read())
                {
                    _dayJobInfo[i].Name = reader.GetString(reader.GetOrdinal("Name"));
                    _dayJobInfo[i].Description = reader.GetString(reader.GetOrdinal("Description"));
                    _dayJobInfo[i].CompleteTypes = reader.GetInt32(reader.GetOrdinal("CompleteTypes"));
                    _dayJobInfo[i].CompleteCount = reader.GetInt32(reader.GetOrdinal("CompleteCount"));
                    _dayJobInfo[i].ResourceType = reader.GetInt32(reader.GetOrdinal("ResourceType"));
                    _dayJobInfo[i].ResourceCount = reader.GetInt32(reader.GetOrdinal("ResourceCount"));
                    _dayJobInfo[i].RewardsID = reader.GetInt32(reader.GetOrdinal("RewardsID"));
                }
                reader.Close();
                query.Dispose();
                userSqlTrans.Dispose();
            }

            // Existing rows are removed before rebuilding, so repeated calls do not stack
            // duplicates.
            _dayScrollList.ClearList(true);
            for (int i = 0; i < length; i++)
            {
                if (dayInfo.JobId[i] == 0)
                    continue;
                IUIListObject obj = _dayScrollList.CreateItem(_dayListItem);
                // Yielding the new item waits a frame before its TaskDayItem component is fetched.
                yield return obj;
                _taskDayItem[i] = ((IUIObject)obj).transform.GetComponent<TaskDayItem>();

                // The slot index wrapped in a one-element array is what ListItemDelegate reads
                // back from the button's Data.
                _taskDayItem[i].SetButtonDelegate(ListItemDelegate, new int[] { i });
                Debug.Log("任务名称 " + _dayJobInfo[i].Name + " " + dayInfo.JobId[i]);
                _taskDayItem[i].setSpriteText(_dayJobInfo[i].Name);


            }
            // Runs only after every row exists, because updateViewData writes sprites into
            // _taskDayItem.
            updateViewData();
            updateViewButton(0);
            updateView(0);
        }
        // Reached on both branches: waits a frame, then scrolls the list back to the top.
        yield return _dayScrollList;
        _dayScrollList.ScrollListTo(0f);

        
    }

    //更新面板数据
    public void updateView(int index)
    {
        CMD_GR_DayJobListInfo dayInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;

        // An empty slot returns at once and leaves the previous detail text on screen.
        if (dayInfo.JobId[index] == 0)
            return;

        _Task_Name_Result.Text = "[#567f001]" + _dayJobInfo[index].Name;
        _Task_Desctiption.Text = "[#9a5624]" + _dayJobInfo[index].Description;
        int type = _dayJobInfo[index].ResourceType;
        string itemText = string.Empty;
        // ResourceType 0 to 9 selects a reward label; any other value leaves itemText empty so
        // only the count shows, e.g. type 7 with count 50 gives the type-7 label followed by 50.
        switch (type)
        {
            case 0:
                itemText = "[#d26702]奖励银币: ";
                break;
            case 1:
                itemText = "[#d26702]奖励粮草: ";
                break;
            case 2:
                itemText = "[#d26702]奖励魔法: ";
                break;
            case 3:
                itemText = "[#d26702]奖励能量: ";
                break;
            case 4:
                itemText = "[#d26702]奖励精力: ";
                break;
            case 5:
                itemText = "[#d26702]奖励荣誉: ";
                break;
            case 6:
                itemText = "[#d26702]奖励经验: ";
                break;
            case 7:
                itemText = "[#d26702]奖励金币: ";
                break;
            case 8:
                itemText = "[#d26702]奖励活跃: ";
                break;
            case 9:
                itemText = "[#d26702]奖励声望: ";
                break;
        }
		// item text和奖励数量
        _Task_ITEM.Text = itemText + _dayJobInfo[index].ResourceCount;
    }
    //更新每日任务状态
    public void updateViewData()
    {
        CMD_GR_DayJobListInfo dayInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;
        int length = dayInfo.JobId.Length;
        for (int i = 0; i < length; i++)
        {
            if (dayInfo.JobId[i] == 0)
                continue;

            // Only the slot whose id equals TokenJobId is the taken job; e.g. with CompleteCount
            // 5, TokenJobStep 5 marks it END and step 3 marks it BEGIN, while every other slot
            // shows WAIT.
            if (dayInfo.TokenJobId == dayInfo.JobId[i])
            {
                if (dayInfo.TokenJobStep >= _dayJobInfo[i].CompleteCount)
                {
                    _taskDayItem[i].SetSprite(DAYJOB_STATE_TYPE.END);
                }
                else
                {
                    _taskDayItem[i].SetSprite(DAYJOB_STATE_TYPE.BEGIN);
                }
            }
            else
            {
                _taskDayItem[i].SetSprite(DAYJOB_STATE_TYPE.WAIT);
            }
        }

    }
    //更新按钮状态
    public void updateViewButton(int index)
    {
        CMD_GR_DayJobListInfo dayInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;
        // Same test as updateViewData: a finished taken job shows only the receive button, an
        // unfinished one shows neither button, and any other job shows the accept button.
        if (dayInfo.TokenJobId == dayInfo.JobId[index])
        {
            Debug.Log(" dayInfo.TokenJobId " + _dayJobInfo[index].CompleteCount);

            if (dayInfo.TokenJobStep >= _dayJobInfo[index].CompleteCount)
            {
                _accept_btn.Hide(true);
                _accept_Text.Hide(true);
                _receive_btn.Hide(false);
                _receive_Text.Hide(false);
                _receive_btn.SetValueChangedDelegate(ReceiveAwardsTaskDelegate);
            }
            else
            {
                _accept_btn.Hide(true);
                _accept_Text.Hide(true);
                _receive_btn.Hide(true);
                _receive_Text.Hide(true);
            }
        }
        else
        {
            _accept_btn.Hide(false);
            _accept_Text.Hide(false);
            _receive_btn.Hide(true);
            _receive_Text.Hide(true);
            // The slot index is stored boxed on the button and unboxed with (int) in
            // AccpetTaskDelegate.
            _accept_btn.Data = index;
            _accept_btn.SetValueChangedDelegate(AccpetTaskDelegate);
        }
    }
    public void ListItemDelegate(IUIObject obj)
    {
        UIListButton btn = (UIListButton)obj;
        // Data must hold the int[] given to SetButtonDelegate, otherwise this cast throws.
        int[] data = (int[])btn.Data;

        updateViewButton(data[0]);
        updateView(data[0]);

        // Clears the highlight on every created row before setting it on the clicked slot.
        for (int i = 0; i < _taskDayItem.Length; i++)
        {
            if (_taskDayItem[i] != null)
            {
                _taskDayItem[i].SetSelectSpriteRender(false);
            }
        }
        _taskDayItem[data[0]].SetSelectSpriteRender(true);
    }
    /// <summary>
    /// 接受任务
    /// </summary>
    public void AccpetTaskDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_PIFF9000);
        CMD_GR_DayJobListInfo dayInfo = GameDatas.tServerUserData.cmd_gr_dayJobListInfo;

        UIButton btn = (UIButton)obj;
        int index = (int)btn.Data;
        // The selected slot's job id and index are stored on the entity before the state change.
        dwJobId = dayInfo.JobId[index];
        dwButtonIndex = index;
        wSubCode = 3;
        GetFSM().ChangeState(DayJob_Send.Instance());

        Debug.Log("接受任务监听");
    }
    /// <summary>
    /// 取消任务
    /// </summary>
    public void CancelAcceptTaskDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_PIFF9000);
        Debug.Log("取消任务监听");
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void ReceiveAwardsTaskDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_PIFF9001);
        Debug.Log("领取奖励监听");
        // Passes 4 as the header sub-command, while the payload is chosen by whatever wSubCode
        // currently holds.
        CmdToServer(4);
    }

    /// <summary>
    /// 任务日常点击事件
    /// </summary>
    public void TaskDayRadioDelegate(IUIObject obj)
    {
        UIRadioBtn a = (UIRadioBtn)obj;
        // Radio buttons also fire on deselection; only the newly selected one requests the list.
        if (!a.Value)
            return;
        NavigationBack();
        Debug.Log("日常");
    }

    public void NavigationBack()
    {

        // NavigationBack and Navigation differ only in which navigation arrays they prepare before
        // requesting the list with wSubCode 1.
        initNavigationBackArray();
        wSubCode = 1;
        GetFSM().ChangeState(DayJob_Send.Instance());
    }

    public void Navigation()
    {
        initNavigationArray();
        wSubCode = 1;
        GetFSM().ChangeState(DayJob_Send.Instance());
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void CmdToServer(int m_wSubCode)
    {
        CMD_GR_GetJob _GetJob = new CMD_GR_GetJob();
        byte[] myData = new byte[] { };
        // The payload is picked by the wSubCode field while wSubCmdID uses the argument; only case
        // 3 produces a non-empty payload, a serialized CMD_GR_GetJob carrying dwJobId.
        switch (wSubCode)
        {
            case 1:
            case 2:
                myData = new byte[] { };
                break;
            case 3:
                _GetJob = new CMD_GR_GetJob(); _GetJob.dwJobId = (uint)dwJobId;
                myData = GameTools.StructToBytes(_GetJob);
                Debug.Log("TaskId " + _GetJob.dwJobId);
                break;
            case 4:
                break;
        }

        SystemPackage pkg = new SystemPackage();
        pkg.state = GameDatas.sGameState;
        pkg.wMainCmdID = (ushort)ID();
        pkg.wSubCmdID = (ushort)m_wSubCode;
        // Size is the payload length cast to ushort, so 0 for the empty payloads.
        pkg.wDataSize = (ushort)myData.Length;
        pkg.dataObj = myData;
        // Dispatched with zero delay and this entity's ID as sender; the remaining numeric
        // arguments are passed as given.
        MessageDispatcher.Instance().DispatchMessage(
            0f, ID(), 1001, 2000, this, pkg, null);
    }

    //每日任务初始化
    public void initNavigationArray()
    {
        // Each call builds new dictionaries keyed by 0, so repeated calls replace the inherited
        // navigation data rather than adding to it.
        BringInPkg = new int[] { 22, 15, 20 };
        DissMissPkg = new int[] { 1 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    //主页面
    public void initNavigationBackArray()
    {
        // Identical to initNavigationArray except that the dismiss list holds 21 instead of 1.
        BringInPkg = new int[] { 22, 15, 20 };
        DissMissPkg = new int[] { 21 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }

}
