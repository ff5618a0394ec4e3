/*
 * Runs the daily activity screen. It lists point-earning tasks read from a local SQLite table,
 * shows the player's activity points against a fixed maximum, and marks which reward stage can be
 * claimed. Start builds a state machine and registers the entity, so per-frame updates and
 * incoming telegrams go through the state objects. ViewUpdate and checkActivity compare the
 * activityMission save against the Type 2 rows, using the claimed-token count as the row index.
 * Claiming runs from activityBtnDelegate (confirm panel) to enterEventLinstener (sends the next
 * token count via CmdToServer), and quickDelegate jumps from a task row to the feature that
 * fulfils it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

public class Activity 
: BaseGameEntity
{
	/// <summary>
	/// Manager that brings in and dismisses the claim-confirm panel; activityBtnDelegate brings it
	/// in by name, and the enter, cancel and back handlers dismiss it.
	/// </summary>
	public UIPanelManager ActivityTwoEnterMgr;

	public UIPanel ActivityTwoEnterPnael;

    /// <summary>
    /// Confirm button on the claim panel; activityBtnDelegate hides and disables it unless the
    /// points reach the current stage's threshold.
    /// </summary>
    public UIButton _enterButton;

    public UIButton _cancelButton;

    public UIButton _backButton;

    public SpriteText _activityResultText;


    /// <summary>
    /// Set false by initDelegate and openActivity, and true when the screen is opened through
    /// primBtnDelegate or MagicBookBtnDelegate.
    /// </summary>
    public bool IsNavigation = false;

    #region  活跃任务UI
    //活跃进度条
    public UIProgressBar _ActivityProBar;
    

    public SpriteText _BarLeftValue;

    public SpriteText _BarRightValue;

    /// <summary>
    /// Pulsing indicator that a reward stage is claimable; it stays hidden below main level 20 and
    /// is only shown while the StateAnim repeat is running.
    /// </summary>
    public SimpleSprite _AcctivityState;
    #endregion
	
	/// <summary>
	/// Built in Start; Update, HandleMessage and GetFSM all rely on it, so none of them may run
	/// before Start.
	/// </summary>
	private StateMachine<Activity> m_pStateMachine;


    //进度条长度
    public int silderCount = 0;

    /// <summary>
    /// 子消息
    /// </summary>
    public int wSubCode;

	/// <summary>
	/// Type 2 table rows in query order. Entry n is the stage reached after n claims, so cbTokenCnt
	/// is used directly as an index.
	/// </summary>
	public ArrayList _completeData = new ArrayList();

    /// <summary>
    /// One checkActivity per listed Type 1 task, pairing the server's current count with the
    /// table's required count; it is rebuilt on every ViewUpdate.
    /// </summary>
    public ArrayList _checkComplete = new ArrayList();

    public UIScrollList _hyScrollist;

    public GameObject _ListItem;

    public tagActivityMissionSave _tagActivityMissionSave;

    public UIButton _primActivityBtn;

    /// <summary>
    /// One button per reward stage, matched by index to the Type 2 rows and compared against
    /// cbTokenCnt.
    /// </summary>
    public hsButton[] _hsButtons;
    /// <summary>
    /// 活跃数据
    /// </summary>
    private CMD_GR_ActivityInf cmd_gr_ActivityInf;

    #region 内政
    public ItemSave _itemSave;

    public RevenueSave _RevenueSave;

    public FoodPriceChange _FoodPriceChange;
    #endregion

    #region 战斗
    public Convm _Convml;

    public GeRenSai _GeRenSai;

    public Zhengzhan _Zhengzhan;
    #endregion

    public DayJob _DayJob;

    public BuildingLevelUp _BuildingLevelUp;


 
   
	// Use this for initialization
	void Start () {

        // Recreates both lists so a restarted component does not keep rows from a previous run.
        _completeData = new ArrayList();

        _checkComplete = new ArrayList();

		// The global state is set before the current state, and the entity is registered only
		// after both exist, so a message dispatched to ID 117 always finds a ready state machine.
		m_pStateMachine = new StateMachine<Activity>(this);

		SetID(117);

		m_pStateMachine.SetGlobalStateState(Activity_Global.Instance());
			
		m_pStateMachine.SetCurrentState(Activity_Idle.Instance());
			
		EntityManager.Instance().RegisterEntity(this);

        initDelegate();
		
	}

    public void StateAnim()
    {
        // Scales the indicator by a relative amount with an elastic ease over one second. The
        // callback stops the animation at its end, and InvokeRepeating in ViewUpdate or
        // checkActivity calls this again every second to make the pulse.
        AnimateScale.Do(_AcctivityState.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.9f, 0.9f, 0.9f), EZAnimation.elasticOut, 1.0f, 0.001f, null, doAnim);
    }

    private void doAnim(EZAnimation anim)
    {
        anim.Stop();
    }

    public void initDelegate()
    {
        IsNavigation = false;

        cmd_gr_ActivityInf = new CMD_GR_ActivityInf();

        _primActivityBtn.SetValueChangedDelegate(primBtnDelegate);

        _AcctivityState.gameObject.SetActiveRecursively(false);

        int level = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;

        // Entry button and indicator appear only from main building level 20; for example, at
        // level 19 both are hidden.
        if (level >= 20)
        {
            _primActivityBtn.Hide(false);

            _AcctivityState.Hide(false);
        }
        else
        {
            _primActivityBtn.Hide(true);

            _AcctivityState.Hide(true);
        }

        _cancelButton.SetValueChangedDelegate(cancelEventLinstener);

        _backButton.SetValueChangedDelegate(cancelEventLinstener);

        // The item id is passed unchanged to the base class's view-item handler.
        UpdataViewItem(NAVIGATION_MESSAGE.ITEM_PROCESS_TERMINATE, new int[] { 47 });
    }

    /// <summary>
    /// 预约开启挑战
    /// </summary>
    public void openActivity()
    {
        Debug.LogWarning("开启活跃任务");

        IsNavigation = false;

        _primActivityBtn.Hide(false);

        // Same request as the main button sends, but it leaves the navigation arrays as they are.
        CmdToServer(2);
               
    }

    public void activityBtnDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

        // Shows the confirm panel first, then fills its reward text and enter button from the
        // stage row below.
        ActivityTwoEnterMgr.BringIn("ActivityTwoEnterPnael");

        // Type 2 rows are the reward stages; their Name column holds the point threshold as a
        // numeric string, which is why it is parsed with int.Parse.
        string sql = "Select Name, ResourceType,ResourceCount From " + GameKeys.DT_DlyTskInf +
            "  where Type ='2'";

        Mono.Data.Sqlite.SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);

        int mID = 0;

        int typeId = GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt;

        int currCount = GameDatas.tServerUserData.c_gr_l.activityMission.cbActivityPoints;

        // mID counts rows until it equals cbTokenCnt, so the row read is the next unclaimed stage.
        // If every stage is claimed, no row matches and the text and button keep their previous
        // state.
        while (reader.Read())
        {
            if (typeId == mID)
            {
                int complete = int.Parse(reader.GetString(reader.GetOrdinal("Name")));

                int ResourceType = reader.GetInt32(reader.GetOrdinal("ResourceType"));

                int ResourceCount = reader.GetInt32(reader.GetOrdinal("ResourceCount"));

                int m_curHeroLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;

                Debug.Log("ResourceCount  " + ResourceCount + " mainLevel " + m_curHeroLevel);

                // Types 0, 1, 2, 3, 6, 8 and 9 scale the reward by main building level, while 4, 5
                // and 7 show the raw count. For example, ResourceCount 50 at level 30 shows 1500
                // for type 0 but 50 for type 7.
                switch (ResourceType)
                {
                    case 0: _activityResultText.Text = "[#000000]本次领取可获得银币:" + ResourceCount*m_curHeroLevel;

                        break;
                    case 1: _activityResultText.Text = "[#000000]本次领取可获得粮草:" + ResourceCount*m_curHeroLevel;

                        break;
                    case 2: _activityResultText.Text = "[#000000]本次领取可获得魔法:" + ResourceCount*m_curHeroLevel;


                        break;
                    case 3: _activityResultText.Text = "[#000000]本次领取可获得能量:" + ResourceCount*m_curHeroLevel;

                        break;
                    case 4: _activityResultText.Text = "[#000000]本次领取可获得精力:" + ResourceCount;


                        break;
                    case 5: _activityResultText.Text = "[#000000]本次领取可获得荣誉:" + ResourceCount;

                        break;
                    case 6: _activityResultText.Text = "[#000000]本次领取可获得经验:" + ResourceCount*m_curHeroLevel;

                        break;
                    case 7: _activityResultText.Text = "[#000000]本次领取可获得金币:" + ResourceCount;


                        break;
                    case 8: _activityResultText.Text = "[#000000]本次领取可获得活跃点:" + ResourceCount*m_curHeroLevel;


                        break;
                    case 9: _activityResultText.Text = "[#000000]本次领取可获得银币:" + ResourceCount*m_curHeroLevel;
                        break;
                } 

                // Threshold check: with 80 points and a stage needing 100, the enter button is
                // disabled and hidden.
                if (currCount < complete)
                {
                    _enterButton.controlIsEnabled = false;

                    _enterButton.Hide(true);
                }
                else
                {
                    _enterButton.SetValueChangedDelegate(enterEventLinstener);

                    _enterButton.controlIsEnabled = true;

                    _enterButton.Hide(false);
                }


                break;
            }

            mID++;
        
        }

    
    }

    public void enterEventLinstener(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

        // Requests the stage after the ones already claimed; for example, with two claimed the
        // body carries 3.
        cmd_gr_ActivityInf.dwTokenCnt = GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt+1u;

        CmdToServer(1);

        // Unhooks the handler set in activityBtnDelegate, so a later open must pass the threshold
        // check again before the button responds.
        _enterButton.RemoveValueChangedDelegate(enterEventLinstener);

        ActivityTwoEnterMgr.Dismiss();
    }

    public void cancelEventLinstener(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

        ActivityTwoEnterMgr.Dismiss();
    }
	
	// Update is called once per frame
	void Update () {
	
		// Drives the current state every frame; this needs Start to have created the machine.
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<Activity> GetFSM()
	{
		return m_pStateMachine;
	}

   
    
    public void ViewUpdate()
    {

        // Rebuilds the task list from scratch, and also recomputes the progress bar and the stage
        // buttons.
        _hyScrollist.ClearList(true);

        // Type 1 rows are the point-earning tasks; only those unlocked at or below the player's
        // main building level are listed.
        string cmd_comd = "SELECT ID,Name,CompleteCount,ResourceCount  FROM " + GameKeys.DT_DlyTskInf +
        " WHERE " + DT_DlyTskInf.MansionLevel + " <='" + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel +
        "' AND Type =1 ";


        // The transaction is committed right after the query runs, and the reader is then used
        // after the commit.
        Mono.Data.Sqlite.SqliteTransaction comd_trans = ClientSqllite.db.SqlConnection().BeginTransaction();

        Mono.Data.Sqlite.SqliteDataReader comd_reader = ClientSqllite.db.ExecuteQuery(cmd_comd);

        comd_trans.Commit();

        _tagActivityMissionSave = GameDatas.tServerUserData.c_gr_l.activityMission;

        tagActivityMission[] _m_tagActivityMission = _tagActivityMissionSave.activityMissions;

        Debug.LogWarning("  _tagActivityMissionSave.cbActivityPoints " + _tagActivityMissionSave.cbActivityPoints/205);

        // The bar fills as points over the fixed maximum of 205 used for the right label; for
        // example, 123 points gives 0.6. Floating-point division is needed here, unlike in the
        // integer log line above.
        _ActivityProBar.Value = _tagActivityMissionSave.cbActivityPoints / 205f;

        _BarLeftValue.Text = "[#602109]" + _tagActivityMissionSave.cbActivityPoints + "";
        _BarRightValue.Text = "[#602109]" + 205 + "";

        _checkComplete.Clear();

        while (comd_reader.Read())
        {
            checkActivity _checkAcitity;

            _checkAcitity = new checkActivity();

            UIListItemContainer _Item = (UIListItemContainer)_hyScrollist.CreateItem(_ListItem);

            hsItem _hsItem = _Item.GetComponent<hsItem>();

            int _Id = comd_reader.GetInt32(comd_reader.GetOrdinal(DT_DlyTskInf.ID));

            String _Name = comd_reader.GetString(comd_reader.GetOrdinal(DT_DlyTskInf.Name));

            int _CompleteCount = comd_reader.GetInt32(comd_reader.GetOrdinal(DT_DlyTskInf.CompleteCount));

            int _ResourceCount = comd_reader.GetInt32(comd_reader.GetOrdinal(DT_DlyTskInf.ResourceCount));

            _hsItem.UpdateName(_Name);

            _hsItem.UpdateOneCount(_ResourceCount);

            // The task id is tied to the row's shortcut button; quickDelegate reads it back from
            // the button's Data.
            _hsItem.SetNavButtonDelegate(quickDelegate, _Id);

            byte _wp_local_mainId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;

            // Progress gates on the main job line. While cbMainJobLine+1 is below 11, or when the
            // debug flag is set, ids 46, 43 and 50 lose their shortcut; while it is at most 12,
            // ids 42 and 47 do too. For example, a job line of 10 strips all five.
            if (_wp_local_mainId + 1 < 11 || DebugShowAll.isShowAllBuildingDebug)//变为魔法 不用提示
            {
                if (_Id == 46)
                {
                    _hsItem.RemoveNavButtonDelegate(quickDelegate, _Id);
                }
            }

            byte _cs_local_mainId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;

            if (_cs_local_mainId + 1 < 11 || DebugShowAll.isShowAllBuildingDebug)//兽类竞技场没有开启 不需要快捷
            {
                if (_Id == 43 || _Id == 50)
                {
                    _hsItem.RemoveNavButtonDelegate(quickDelegate, _Id);
                }
            }

            byte _main_count_id = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;

            if (_main_count_id + 1 <= 12 || DebugShowAll.isShowAllBuildingDebug)//之前为 关卡挑战完成到 剧情主线 四个章节处进行转职
            {
                if (_Id == 42 || _Id == 47)//没有通过第四章
                {
                    _hsItem.RemoveNavButtonDelegate(quickDelegate, _Id);
                }
            }       

            // Finds the server's progress for this task by a linear scan on cbMissionId; a task
            // with no entry counts as 0.
            int currCount = 0;

            for (int i = 0; i <_m_tagActivityMission.Length; i++)
            {
                if (_m_tagActivityMission[i].cbMissionId == _Id)
                {
                    currCount = _m_tagActivityMission[i].cbCount;
                    break;
                }
            }

            _checkAcitity.id = _Id;

            _checkAcitity.currCompleteCount = currCount;

            _checkAcitity.completeCount = _CompleteCount;

            _checkComplete.Add(_checkAcitity);

            _hsItem.UpdateCompleteCount(currCount, _CompleteCount);

            silderCount += _CompleteCount * _ResourceCount; //计算进度条最大长度
        }

        //底部活跃任务状态

        string _cmd_comd = "SELECT ID,Name,ResourceType,ResourceCount FROM " + GameKeys.DT_DlyTskInf + " WHERE " + DT_DlyTskInf.Type +
                            " ='2'";

        Mono.Data.Sqlite.SqliteTransaction _comd_trans = ClientSqllite.db.SqlConnection().BeginTransaction();

        Mono.Data.Sqlite.SqliteDataReader _comd_reader = ClientSqllite.db.ExecuteQuery(_cmd_comd);

        _comd_trans.Commit();

        // Reloads the stage rows so cbTokenCnt indexes the current table, the same way
        // activityBtnDelegate and checkActivity do.
        _completeData.Clear();

        bool isComplete = false;

        // Cancelling before any new InvokeRepeating keeps refreshes from scheduling several
        // overlapping pulse loops.
        CancelInvoke("StateAnim");
        _AcctivityState.gameObject.SetActiveRecursively(false);

        while(_comd_reader.Read())
        {
            completeActivity _completeActivity;

            _completeActivity = new completeActivity();

            _completeActivity.compleCount = int.Parse(_comd_reader.GetString(_comd_reader.GetOrdinal(DT_DlyTskInf.Name)));

            _completeActivity.ResourceType = _comd_reader.GetInt32(_comd_reader.GetOrdinal(DT_DlyTskInf.ResourceType));

            _completeActivity.ResourceCount = _comd_reader.GetInt32(_comd_reader.GetOrdinal(DT_DlyTskInf.ResourceCount));

            _completeData.Add(_completeActivity);

        }
        
        // Every stage button starts as state 1 with no click handler, so only the button chosen
        // below can become clickable.
        for (int i = 0; i < _hsButtons.Length; i++)
        {

            _hsButtons[i]._button.RemoveValueChangedDelegate(activityBtnDelegate);

            _hsButtons[i].setSprite(1, i + 1);

        }

        // The index check keeps the ArrayList access in range once all stages are claimed; only
        // the next unclaimed stage is compared with the points.
        if (_tagActivityMissionSave.cbTokenCnt < _completeData.Count)
        {
            completeActivity _temp = (completeActivity)_completeData[_tagActivityMissionSave.cbTokenCnt];

            Debug.Log("当前活跃点数" + _tagActivityMissionSave.cbActivityPoints + " "+_temp.compleCount);

            if (_tagActivityMissionSave.cbActivityPoints >= _temp.compleCount)
            {
                isComplete = true;
            }
        }

        int count = GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt;

        // With every stage claimed, all buttons show state 3 and the method returns before any
        // animation or handler is set. For example, 5 buttons and cbTokenCnt 5 takes this path.
        if (count >= _hsButtons.Length)
        {
            for (int i = 0; i < _hsButtons.Length; i++)
            {
                _hsButtons[i].setSprite(3, i + 1);
            }

            return;
        }

        // Worked case: 5 buttons, cbTokenCnt 2, enough points. Buttons 0 and 1 show state 3,
        // button 2 shows state 2 and opens the claim panel, and buttons 3 and 4 stay in state 1.
        if (isComplete)
        {
          
            InvokeRepeating("StateAnim", 0f, 1.0f);

            _AcctivityState.gameObject.SetActiveRecursively(true);

            _hsButtons[count]._button.SetValueChangedDelegate(activityBtnDelegate);

            _hsButtons[count].setSprite(2, count + 1);
        }

        for (int i = 0; i < count; i++)
        {
            _hsButtons[i].setSprite(3, i + 1);
        }

    }

    /// <summary>
    /// 比对完成情况
    /// </summary>
    public void checkActivity()
    {
        // Lighter refresh than ViewUpdate: it reloads the stage rows and only toggles the pulsing
        // indicator, without touching the list, bar or stage buttons.
        _tagActivityMissionSave = GameDatas.tServerUserData.c_gr_l.activityMission;


        string _cmd_comd = "SELECT ID,Name,ResourceType,ResourceCount FROM " + GameKeys.DT_DlyTskInf + " WHERE " + DT_DlyTskInf.Type +
                   " ='2'";

        Mono.Data.Sqlite.SqliteTransaction _comd_trans = ClientSqllite.db.SqlConnection().BeginTransaction();

        Mono.Data.Sqlite.SqliteDataReader _comd_reader = ClientSqllite.db.ExecuteQuery(_cmd_comd);

        _comd_trans.Commit();

        _completeData.Clear();

        // Same cancel-first order as in ViewUpdate. This path restarts the animation and shows
        // the sprite again.
        CancelInvoke("StateAnim");
        _AcctivityState.gameObject.SetActiveRecursively(false);

        while (_comd_reader.Read())
        {
            completeActivity _completeActivity;

            _completeActivity = new completeActivity();

            _completeActivity.compleCount = int.Parse(_comd_reader.GetString(_comd_reader.GetOrdinal(DT_DlyTskInf.Name)));

            _completeActivity.ResourceType = _comd_reader.GetInt32(_comd_reader.GetOrdinal(DT_DlyTskInf.ResourceType));

            _completeActivity.ResourceCount = _comd_reader.GetInt32(_comd_reader.GetOrdinal(DT_DlyTskInf.ResourceCount));

            _completeData.Add(_completeActivity);

        }

        // Same rule as in ViewUpdate: the indicator pulses only when cbTokenCnt names an existing
        // stage whose threshold the points reach.
        if (_tagActivityMissionSave.cbTokenCnt < _completeData.Count)
        {
            completeActivity _temp = (completeActivity)_completeData[_tagActivityMissionSave.cbTokenCnt];

            Debug.Log("当前活跃点数@@@@@@@@@@@@" + _tagActivityMissionSave.cbActivityPoints + " " + _temp.compleCount);

            if (_tagActivityMissionSave.cbActivityPoints >= _temp.compleCount)
            {
                InvokeRepeating("StateAnim", 0f, 1.0f);

                _AcctivityState.gameObject.SetActiveRecursively(true);
            }


        }

    }

    /// <summary>
    /// 任务处理快捷键
    /// </summary>
    /// <param name="obj"></param>
    public void quickDelegate(IUIObject obj)
    {
        // The sender must be a UIButton whose Data holds the boxed task id set in ViewUpdate; any
        // other sender fails the cast.
        UIButton _btn = (UIButton)obj;

        int _Id = (int)_btn.Data;

        // Most cases dismiss the activity manager panel and then open the panel or feature for
        // that task. TWO_WORD, BUILDING_LEVEL and any unlisted id do nothing.
        switch (_Id)
        {
            case (int)ENUM_MISSION_TYPE.DELEGATE://委托
                _RevenueSave.RevenueSaveNoDelNavigation(); 		//初始化收益栏
                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                break;

            case (int)ENUM_MISSION_TYPE.COMMAND://集结号令
                openScreenLock();

                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                _itemSave.isActivityHit = true;

                _itemSave.panelType = (int)PANEL_ITEM_TYPE.TYPE_ITEM_SAVE;

                _itemSave.Navigation(1);

                break;

            case (int)ENUM_MISSION_TYPE.MARKET://市场调控
                openScreenLock();

                _FoodPriceChange.initNavigationArray();

                _FoodPriceChange.CmdToServer(1);

                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);
                break;

            case (int)ENUM_MISSION_TYPE.REFINE://炼造 
                byte wp_local_mainId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;

                // Refine opens the altar only from cbMainJobLine+1 of 9 or more, or under the
                // debug flag; otherwise a dialogue says the requirement is not met.
                if (wp_local_mainId + 1 >= 9 || DebugShowAll.isShowAllBuildingDebug)//变为魔法 不用提示
                {
                    BringInPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_BUILT_BACKGROUND,

                                             (int)PANEL_MGR_TYPE.TYPE_BUILT_ALTAR};  //开启第一栋建筑 祭坛

                    DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                    _BringIn = new Dictionary<int, int[]>();

                    _BringIn.Add((int)BRING_IN.BBT_IN_PAW, BringInPkg);

                    _DissMiss = new Dictionary<int, int[]>();

                    _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                    UpdataViewItem(NAVIGATION_MESSAGE.ITEM_PROCESS_TERMINATE, new int[] { 30 });

                    this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                    this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_BRING_IN, _BringIn);
                }
                else
                {
                    dialogue(100, "[#9a5624]未达到任务要求");
                }

                break;

            case (int)ENUM_MISSION_TYPE.NIGHTMARE://恶梦 直接跳转到对应关卡
                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

              
                // Both ids are zeroed before the fight panel opens, so it starts at the first
                // dungeon and first stage.
                PublicBianLiang.fubenId = 0;

                PublicBianLiang.xiaoguankaId = 0;

                _Zhengzhan.panelType = (int)PANEL_FIGHT_TYPE.TYPE_FIGHT_MAIN_COPY;

                _Zhengzhan.Navigation();

                break;
            case (int)ENUM_MISSION_TYPE.FOOD_WAR://粮草战
                openScreenLock();

                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                 _BringIn = new Dictionary<int, int[]>();

                 _BringIn.Add((int)BRING_IN.BBT_IN_PAW, DissMissPkg);

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                // The dismiss call here is passed the _BringIn dictionary, which holds the
                // activity manager package under the bring-in key, and the dismiss dictionary is
                // passed to the food war panel below.
                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _BringIn);

                _Convml.initNavigationArray();

                _Convml.UpdataViewItem(NAVIGATION_MESSAGE.ITEM_PROCESS_TERMINATE, new int[] { 29 });

                _Convml.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS,_DissMiss);

                _Convml.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_BRING_IN, _Convml._BringIn);
      
                break;
            case (int)ENUM_MISSION_TYPE.FIND_OLD_FRIEND://寻找老友
                openScreenLock();

                BringInPkg = new int[] {  (int)PANEL_MGR_TYPE.TYPE_FIND_OLD_FRIEND,  (int)PANEL_MGR_TYPE.TYPE_BACKGROUND };

                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _BringIn = new Dictionary<int, int[]>();

                _BringIn.Add((int)BRING_IN.BBT_IN_PAW, BringInPkg);

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

              
                UpdataViewItem(NAVIGATION_MESSAGE.ITEM_PROCESS_TERMINATE, new int[] {48 });

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_BRING_IN, _BringIn);

                break;

            case (int)ENUM_MISSION_TYPE.TWO_WORD://两个技能
                break;

            case (int)ENUM_MISSION_TYPE.BUILDING_LEVEL://英雄等级
                break;

            case (int)ENUM_MISSION_TYPE.BUILDING_HOUSE_LEVEL://建筑等级
                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                _BuildingLevelUp.AltarDelegateNavigation();

                break;

            case (int)ENUM_MISSION_TYPE.NORMAL_COPY://关卡挑战
                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss); 

                PublicBianLiang.fubenId = 0;

                PublicBianLiang.xiaoguankaId = 0;
                _Zhengzhan.panelType = (int)PANEL_FIGHT_TYPE.TYPE_FIGHT_MAIN_COPY;

                _Zhengzhan.Navigation();

                break;

            case (int)ENUM_MISSION_TYPE.SINGLE_CHALLENGE://个人赛
                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);
				_GeRenSai.panelType = (int)PANEL_MGR_TYPE.TYPE_OF_GAME_PLAY_GERENSAI;
                _GeRenSai.Navigation();

                // delegateType is set only after Navigation has already run.
                _GeRenSai.delegateType = 0;

                break;

            case (int)ENUM_MISSION_TYPE.SINGLE_HORUS://肉块交易
                _RevenueSave.Navigation();



                DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

                break;
            case (int)ENUM_MISSION_TYPE.SECRETARIAN://兼职秘书
				DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR };

                _DissMiss = new Dictionary<int, int[]>();

                _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

                this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

				_DayJob.ViewInitRadio(NAVIGATION_MESSAGE.BREADCRUMBS_WORK_VIEW, BGConstant.TYPE_OF_ACTIVE);
				_DayJob.NavigationBack();

                break;

        }

 
    }

    /// <summary>
    /// Refreshes through ViewUpdate; no other work is done here.
    /// </summary>
    public void  ViewUpdateSave() {
				ViewUpdate();
	}


    /// <summary>
    /// 打开活跃任务
    /// </summary>
    /// <param name="obj"></param>
    public void primBtnDelegate(IUIObject obj)
    {
        // Sets the flag and fills the navigation dictionaries before the server request, so they
        // are in place when the reply arrives.
        IsNavigation = true;

        UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

        initprimyActivityNavigationArray();

        CmdToServer(2);

    }

    public void MagicBookBtnDelegate(IUIObject obj)
    {
        UIRadioBtn _radio = (UIRadioBtn)obj;

        // The radio fires on both select and deselect; only selection opens the screen.
        if (_radio.Value)
        {
            IsNavigation = true;

            UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

            // Closes the four box-screen panels first, then prepares the same request as the main
            // activity button.
            DissMissPkg = new int[] {(int)PANEL_MGR_TYPE.TYPE_BOX_MAP,
                                     (int)PANEL_MGR_TYPE.TYPE_BACKGROUND,
                                     (int)PANEL_MGR_TYPE.TYPE_BOX_MAIN,
                                     (int)PANEL_MGR_TYPE.PANEL_MGR_TYPE_BOX_ESC};

            _DissMiss = new Dictionary<int, int[]>();

            _DissMiss.Add((int)DISSMISS.DISS_PAW, DissMissPkg);

            this.ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS, _DissMiss);

            initprimyActivityNavigationArray();

            CmdToServer(2);
            
        }

    }

    /// <summary>
    /// 进入活跃任务  没有活跃任务 显示的快捷键列表
    /// </summary>
    /// <param name="obj"></param>
    public void TaskBtnDelegate(IUIObject obj)
    {
        UIRadioBtn _radio = (UIRadioBtn)obj;

        // Unlike the other entry points, this opens the activity manager panel directly and sends
        // no server request.
        if (_radio.Value)
        {
            UpdataeGameAudio(MUSIC.MUSIC_CANCEL);

            BringInPkg = new int[] {
                
                                     (int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR
                                    };

            DissMissPkg = new int[] {(int)PANEL_MGR_TYPE.TYPE_BOX_MAP,
                                     (int)PANEL_MGR_TYPE.TYPE_BACKGROUND,
                                     (int)PANEL_MGR_TYPE.TYPE_BOX_MAIN,
                                     (int)PANEL_MGR_TYPE.PANEL_MGR_TYPE_BOX_ESC};

            _BringIn = new Dictionary<int, int[]>();

            _BringIn.Add((int)BRING_IN.BBT_IN_PAW,BringInPkg);

            _DissMiss = new Dictionary<int, int[]>();

            _DissMiss.Add((int)DISSMISS.DISS_PAW,DissMissPkg);

            ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_DISSMISS,_DissMiss);

            ViewNavigation(NAVIGATION_MESSAGE.PANEL_IS_BRING_IN,_BringIn);




        }

    }

    public void initprimyActivityNavigationArray()
    {
        // The activity manager replaces the main scene, and the main scene is the back target,
        // each stored in a one-entry dictionary under its own key.
        BringInPkg = new int[] {(int)PANEL_MGR_TYPE.TYPE_ACTIVITY_MGR};

        DissMissPkg = new int[] {(int)PANEL_MGR_TYPE.TYPE_MAIN_SCENE};

        BringInBackPgk = new int[] {(int)PANEL_MGR_TYPE.TYPE_MAIN_SCENE}; 


        _BringIn = new Dictionary<int, int[]>();

		_BringIn.Add((int)BRING_IN.BBT_IN_PAW,BringInPkg);

        _DissMiss = new Dictionary<int, int[]>();

		_DissMiss.Add((int)DISSMISS.DISS_PAW,DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();

		_BringInBack.Add((int)BRING_IN_BACK.BBT_IN_BACK_PAW,BringInBackPgk);

    }

    /// <summary>
    /// 处理逻辑消息
    /// </summary>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {

        // Telegrams are handled by the state machine's current and global states, and its result
        // is returned unchanged.
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 下行活跃任务信息
    /// </summary>
    public void CmdToServer(int m_wSubCode)
    {
        // Packets use the entity ID (117 from Start) as the main command and the given sub code.
        // Only the two listed sub codes send anything; any other value sends nothing.
        switch (m_wSubCode)
        {
            case (int)CMD_GR_Info.SUB_GR_COMPLETE_ACTIVITY:
                // Sends the serialized claim body, so dwTokenCnt must be set before this case
                // runs, as enterEventLinstener does.
                byte[] _cmd = GameTools.StructToBytes(cmd_gr_ActivityInf);

                SystemPackage pak;

                pak = new SystemPackage();

                pak.state = GameDatas.sGameState;

                pak.wMainCmdID = (ushort)ID();

                pak.wSubCmdID = (ushort)m_wSubCode;

                pak.wDataSize = (ushort)_cmd.Length;

                pak.dataObj = _cmd;

                MessageDispatcher.Instance().DispatchMessage(0, ID(), 1001, 2000, this, pak, null);

                break;
            case (int)CMD_GR_Info.SUB_GR_COMPLETE_ACTIVITY_REP:
                // The other request carries an empty payload with a data size of 0.
                byte[] _cmd_rep = new byte[0];

                SystemPackage pakReq;

                pakReq = new SystemPackage();

                pakReq.state = GameDatas.sGameState;

                pakReq.wMainCmdID = (ushort)ID();

                pakReq.wSubCmdID = (ushort)m_wSubCode;

                pakReq.wDataSize = (ushort)_cmd_rep.Length;

                pakReq.dataObj = _cmd_rep;

                MessageDispatcher.Instance().DispatchMessage(0, ID(), 1001, 2000, this, pakReq, null);

                break;
        }

    }

}
