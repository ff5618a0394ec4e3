/*
 * Runs the main-line tutorial reminder. Awake builds a static table that pairs each step key with
 * a task type and a number: a dungeon Id for taskFuBen entries, a building level for the build
 * entries. Every frame, Update turns the server's cbMainJobLine and cbOccupation into a step key
 * and hands it to a handler for that type. Each handler flips the entry's taskState between an
 * armed phase and a completed phase. Arming runs guidance navigation and often spawns a cursor
 * prefab and changes the state-machine step; completing runs the navigation refresh again.
 * ViewUpdataTaskRemind redraws the reminder from the same key and the DT_TskInf table. State is
 * shared through static flags, GameDatas.tServerUserData and the StateMachine created in Start,
 * which Update and the handlers rely on.
 */
using System.Collections;
using UnityEngine;

public class TaskRemind : BaseGameEntity
{
	/// <summary>
	/// Static, so it keeps its value across scene loads. Start sets it back to false, and the
	/// level-up and skill handlers clear it when they arm.
	/// </summary>
	public static bool IsBookBack = false;
	#region  Var
    public UIPanelManager leftMgr;
    public UIPanel _leftPanel;
    
    public UIButton _leftButton;
    public SimpleSprite _leftButtonSprite;
    public SpriteText _leftText;
    
    public UIPanelManager rightMgr;
    public UIPanel _rightPanel;
    
    public UIButton _rightButton;
    public SimpleSprite _rightButtonSprite;
    public SpriteText _rightText;

    #region 右边栏
    //右边上面的任务层
    public UIPanelManager _taskPanelShowMgr;
    public UIPanel _taskPanelShowPanel;
    public SpriteText _taskPanelText;

    public UIButton _taskPanelHitButton;//面板背景按钮


    /// <summary>
    /// Follows the reminder's look. ViewUpdataTaskRemind sets it true when it shows the red claim
    /// text and false when it shows the pending textures. Start clears it.
    /// </summary>
    public static bool TaskFinish;
    public int[] EquipArray;
    #region 任务提示按钮
    public TaskInfo _TaskInfo;
    public int countryId;

    public UIButton _map_BoBoCun;	//博博村
    public UIButton _map_ShouZhiChunQiaoBi;	//守志 纯乔碧
    public UIButton _map_XiaoMeng;	//萧茅

    public UIButton _map_BackButton;	//返回按钮

    public UIButton _map_XuLinZhiZhou; //徐州之州;

    public UIButton _map_BeiFangZhiHai;//北方之海

    
    #endregion

    /// <summary>
    /// 起名
    /// </summary>	
    public CreateName _CreateName;

    /// <summary>
    ///钱坤
    /// </summary>	
    public Geminla _Geminla;


    /// <summary>
    /// 装备
    /// </summary>
    public UIButton _Equip;
    public UIPanelManager _Wu_Pin_Mgr;
    public UIPanel _Wu_Pin_Panel;
    public UIScrollList _itemSellList;

    public UIButton _EquipLevel;
    public UIButton _Liliang;
    public UIButton _ZhiLi;

    public UIPanelManager _EqLvUp_Mgr;
    public UIPanel _EqLvUp_Panel;
    public UIPanel _right;
    public UIBtnChangePanel _GeminlaBackButton;

    #region 世界地图
    public UIRadioBtn _World_btn;
    public UIPanelManager _World_Mgr;
    public UIInteractivePanel _World_Panel;
    public UIButton _XuLinZhiZhou;

    #endregion
    #region 对话层
    public UIPanelManager _Dialogue_Mgr;
    public UIPanel _Dialogue_Panel;
    public UIButton _JoinCityBtn;
    public UIButton _BackButton;

    public UIButton _World_BackButton;
    #endregion
    public float speed;
    #endregion

    #region 技能层
    public College _college;
    public int _srcSkillId,_destSkillId;
    public UIPanelManager _jinengPanelMgr;
    public UIPanel _jinengPanel;
    #endregion

    #region 装备界面
    public UIPanelManager _Zhuang_Bei_Mgr;
    public UIPanel _Zhuang_Bei_Panel;
    public UIPanel _bottom;
    #endregion
    #region 导航界面
    public UIPanelManager _Magic_Navigation_Mgr;
    public UIPanel _Magic_Navigation_Panel;
    public UIPanelManager _Magic_Book_Mgr;
    public UIPanel _Magic_Book_Panel;
    public UIRadioBtn _taretMagicRadioBtn;

    public UIButton _magic_book_back;
    public ViewNavigation _viewNavtion;
    #endregion
    #region 背包界面
    public ItemSave _itemSave;
    public UIPanelManager _DoffEquip_Mgr;
    public UIPanel _DoffEquip_Panel;
    public UIButton _DoffEqLevelBtn;
    public SpriteText _DoffEqLevelText;

    public UIButton _WearEqLevelBtn;
    public SpriteText _WearEqLevelText;

    public UIPanelManager _WearEquip_Mgr;
    public UIPanel _WearEquip_Panel;
    public UIButton _WearEquip_btn;
    #endregion

    public BuildingLevelUp _BuildingLevelUp;
    public Training _Training;
    public ArenaSave _ArenaSave;
    public UIPanelManager _level_mgr;
    public UIPanel _level_panel;
    public UIPanelManager _Xiu_Lian_Mgr;
    public UIPanel _Xiu_Lian_Panel;
    public UIButton _Xiu_Lian_Btn;
    public UIBtnChangePanel _Arena_btn;
    public UIBtnChangePanel _Store_btn;
    public UIPanelManager _Shop_Mgr;
    public UIPanel _Shop_Panel;
    public UIScrollList _scrolllist;
    public UIButton _buyButton;
    public SystemShop _systemShop;
    public UIInteractivePanel _BgPanel;
    public UIStateToggleBtn _taskRemindBtn;
    public SimpleSprite _taskBgSprite;
    public SimpleSprite _taskBookSprite;
    public SpriteText _taskDescription;
    /// <summary>
    /// Player level recorded when the level-up step arms. The -1 set in Start means not yet armed,
    /// and userLevelUp compares the current level against this value to detect completion.
    /// </summary>
    public static int oldLevel;
    /// <summary>
    /// Maps step key to taskRemind and is filled by initTaskRemind in Awake. Being static, every
    /// instance shares the same entries and their taskState flags.
    /// </summary>
    public static Hashtable taskList;
    public float colliderWidth = 1860;
    public float colliderHeight = 1380;
    public int buildLevel;
    public int TreasuryLevel;
    /// <summary>
    /// Copy of GameDatas.tServerUserData.moveCityResult, taken by joinCityTask and moveCity each
    /// time they run.
    /// </summary>
    public static bool moveCityResult;
    /// <summary>
    /// Holds the server main job line. Update and ViewUpdataTaskRemind overwrite it, and they force
    /// it to 0 while cbOccupation is 0.
    /// </summary>
    public int taskId;
    public UIPanelManager _taskRemindMgr;
    public UIPanel _taskRemindPanel;
    /// <summary>
    /// Holds the most recent cursor prefab clone assigned by a handler or by cloneCusor.
    /// DestroyGameObject(null) destroys whichever clone it holds at that moment.
    /// </summary>
    public GameObject _Cursor;
    /// <summary>
    /// Filled by instanceClone with one cursor clone per requested position, in the same order as
    /// the positions.
    /// </summary>
    public GameObject[] _Cursors;
    public GameObject _TaskRemindText;
    public GameObject _target_user;
    /// <summary>
    /// True while the reminder shows the claim look. Once an occupation is chosen, toogleDel
    /// requests task info only when this is true.
    /// </summary>
    public bool _task_IsFinished;
    public bool _task_DoAnimation;

    /// <summary>
    /// Created in Start and handed out by GetFSM. The handlers compare its current state with step
    /// singletons such as TaskRemind_SkillEndState to decide when a step is complete.
    /// </summary>
    private StateMachine<TaskRemind> m_pStateMachine;

    /// <summary>
    /// shopTask treats this as the completion signal for the shop step, and clears it again when it
    /// arms that step.
    /// </summary>
    public bool isOpenShop;

    /// <summary>
    /// Set true when the level-up or skill step completes. userLevelUp sets it false when arming;
    /// skillTask does so only while the server task is not done.
    /// </summary>
    public static bool IsTaskSucess;
    /// <summary>
    /// One-shot guard shared by all main-building steps. mainBuildLevel sets it true when it arms
    /// or silently marks an entry, and this class only ever sets it to true.
    /// </summary>
    public static bool IsMainBuildFinish;
    /// <summary>
    /// One-shot guard for the treasury step, handled by treasuryLevel exactly as IsMainBuildFinish
    /// is by mainBuildLevel.
    /// </summary>
    public static bool IsTreasuryLevelFinish;

    public UIBtnChangePanel _Exchequer;
    public UIBtnChangePanel _Residence;
    public UIBtnChangePanel _Trials;

    /// <summary>
    /// Latch for step 17. AttWoldUser sets it once the server task state turns true, which is what
    /// allows that step to complete.
    /// </summary>
    public static bool AttActorIsWin;
    #endregion
    /// <summary>
    /// False while a delay started by invokeMethods is pending, and true once invokeResult has run.
    /// </summary>
    public bool isInvoke = false;

    private static System.Collections.Generic.Dictionary<string, int> bq;
	/// <summary>
	/// Builds the step table in Awake, before Start, so the table already exists when Update and
	/// ViewUpdataTaskRemind look up keys.
	/// </summary>
	void Awake()
	{

        

        initTaskRemind();

	}
	// Use this for initialization
	void Start()
	{
        // Statics keep their values across scene loads, so the static flags are reset here. The
        // win cache that DuplicateBattle scans is also replaced with an empty list.
        IsBookBack = false;
        TaskFinish = false;
        GameDatas.tServerUserData.taskStateCaches = new ArrayList();
        _task_IsFinished = false;
        _task_DoAnimation = false;
        speed = 10;
        // The state machine must exist before Update calls SMUpdate and before any handler calls
        // GetFSM. The global state is set before the idle current state, and the entity registers
        // with EntityManager only after the machine is in place.
        m_pStateMachine = new StateMachine<TaskRemind>(this);
        SetID(616);
        m_pStateMachine.SetGlobalStateState(TaskRemind_Global.Instance());
        m_pStateMachine.SetCurrentState(TaskRemind_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        // The -1 marks the level-up step as not yet armed; userLevelUp arms only while oldLevel is
        // -1.
        oldLevel = -1;
        // Puts the toggle into state index 2 and routes its later state changes to toogleDel.
        _taskRemindBtn.SetState(2);
        _taskRemindBtn.SetValueChangedDelegate(toogleDel);
        _taskDescription.Text = string.Empty;

        // Uses the raw job line here, without the occupation offset. At 67 or above, the sprites,
        // text and toggle are hidden and the toggle is disabled; ViewUpdataTaskRemind applies the
        // same limit.
        taskId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.LogWarning("taskId "+ taskId);
        if (taskId >= 67) 
        {
            
            _taskBgSprite.Hide(true);
            _taskBookSprite.Hide(true);
            _taskRemindBtn.controlIsEnabled = false;
            _taskRemindBtn.Hide(true);
            _taskDescription.Hide(true);
        }
	}





    /// <summary>
    /// Destroys the given object, or the current _Cursor clone when obj is null.
    /// </summary>
    public void DestroyGameObject(GameObject obj) 
    {
        if (obj == null)
        {
            Destroy(_Cursor);
        }
        else
        Destroy(obj.gameObject);
    }

    /// <summary>
    /// Dispatches on the toggle's state name. HidePrimary brings the reminder panel in; ShowPrimary
    /// may ask TaskInfo for data and then dismisses the panel. Any other state name does nothing.
    /// </summary>
    public void toogleDel(IUIObject obj) 
    {
        UIStateToggleBtn btnCheckBox = (UIStateToggleBtn)obj;
            switch (btnCheckBox.StateName)
            {
                case "HidePrimary":
                     Debug.Log("HidePrimary");
                    bringAll();
                    break;
                case "ShowPrimary":
                    Debug.Log("ShowPrimary ");
                    // With no occupation yet, info is always requested with delegateType -1.
                    // Otherwise it is requested with delegateType 0, and only when the step shows
                    // the claim look and the panel is not mid-transition. The panel is dismissed
                    // in every case.
                    int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
                    if (bTyro == 0) 
                    {
                        _TaskInfo.isTaskNavtion = false;
                        _TaskInfo.delegateType = -1;
                        _TaskInfo.getTaskInfo();
                    }
                    else 
                    {
                        if (_task_IsFinished && !_taskRemindPanel.IsTransitioning && bTyro!=0)
                        {
                            _TaskInfo.isTaskNavtion = false;
                            _TaskInfo.delegateType = 0;
                            _TaskInfo.getTaskInfo();
                        }
                    }
                    dimissAll();
                    break;
            }
    }
    public void bringAll() 
    {
        _taskRemindMgr.BringIn("_TaskRemind_Panel");
    
    }
    public void dimissAll() 
    {
        _taskRemindMgr.Dismiss();
        
    }
    //任务列表
    public void initTaskRemind() 
    {

        // Rebuilt on each Awake. Hashtable.Add throws on a repeated key, so every key added below
        // must be unique. Keys 0 to 67 match the keys Update computes. For the build entries,
        // taskNum equals the level that Update passes literally to mainBuildLevel or
        // treasuryLevel, so both places must change together.
        taskList = new Hashtable();
        //创建角色id,完成任务编号id
        AddTaskRemind(0, 0, taskRemindType.taskCreateNameAndSelectOcc, false);
        AddTaskRemind(1, 4, taskRemindType.taskFuBen, false);
        //升级
        AddTaskRemind(2, 0, taskRemindType.taskLevelUp, false);
        //技能
        AddTaskRemind(3, 0, taskRemindType.taskSkill, false);
        AddTaskRemind(4, 16, taskRemindType.taskFuBen, false);
        //装备
        AddTaskRemind(5, 0, taskRemindType.taskEquip, false);
        AddTaskRemind(6, 22, taskRemindType.taskFuBen, false);
        //主界面10级
        AddTaskRemind(7, 10, taskRemindType.taskMainBuild, false);
        //国库10级
        AddTaskRemind(8, 10, taskRemindType.taskGuoKuBuild, false);
        //搬迁
        AddTaskRemind(9, 0, taskRemindType.taskBanQian, false);
        AddTaskRemind(10, 25, taskRemindType.taskFuBen, false);
        //主界面15级
        AddTaskRemind(11, 15, taskRemindType.taskMainBuild, false);
        //商店
        AddTaskRemind(12, 0, taskRemindType.taskMainShop, false);
        //宝石
        AddTaskRemind(13, 0, taskRemindType.taskBaoShi, false);
        AddTaskRemind(14, 50, taskRemindType.taskFuBen, false);
        //主界面20级
        AddTaskRemind(15, 20, taskRemindType.taskMainBuild, false);
        //国家
        AddTaskRemind(16, 0, taskRemindType.taskGuoJia, false);
        //去攻打全球玩家
        AddTaskRemind(17, 0, taskRemindType.taskAttEnemy, false);
        AddTaskRemind(18, 55, taskRemindType.taskFuBen, false);
        AddTaskRemind(19, 60, taskRemindType.taskFuBen, false);
        //主界面25级
        AddTaskRemind(20, 25, taskRemindType.taskMainBuild, false);
        AddTaskRemind(21, 63, taskRemindType.taskFuBen, false);
        AddTaskRemind(22, 71, taskRemindType.taskFuBen, false);
        AddTaskRemind(23, 80, taskRemindType.taskFuBen, false);
        AddTaskRemind(24, 85, taskRemindType.taskFuBen, false);
        //搬迁
        AddTaskRemind(25, 0, taskRemindType.taskBanQian, false);
        AddTaskRemind(26, 101, taskRemindType.taskFuBen, false);
        AddTaskRemind(27, 110, taskRemindType.taskFuBen, false);
        AddTaskRemind(28, 115, taskRemindType.taskFuBen, false);
        //主界面30级
        AddTaskRemind(29, 30, taskRemindType.taskMainBuild, false);
        AddTaskRemind(30, 116, taskRemindType.taskFuBen, false);
        AddTaskRemind(31, 123, taskRemindType.taskFuBen, false);
        AddTaskRemind(32, 127, taskRemindType.taskFuBen, false);
        AddTaskRemind(33, 131, taskRemindType.taskFuBen, false);
        AddTaskRemind(34, 135, taskRemindType.taskFuBen, false);
        AddTaskRemind(35, 140, taskRemindType.taskFuBen, false);
        AddTaskRemind(36, 145, taskRemindType.taskFuBen, false);
        AddTaskRemind(37, 153, taskRemindType.taskFuBen, false);
        AddTaskRemind(38, 161, taskRemindType.taskFuBen, false);
        AddTaskRemind(39, 170, taskRemindType.taskFuBen, false);
        AddTaskRemind(40, 175, taskRemindType.taskFuBen, false);
        //主界面35
        AddTaskRemind(41, 35, taskRemindType.taskMainBuild, false);
        //搬迁
        AddTaskRemind(42, 0, taskRemindType.taskBanQian, false);
        AddTaskRemind(43, 176, taskRemindType.taskFuBen, false);
        AddTaskRemind(44, 179, taskRemindType.taskFuBen, false);
        AddTaskRemind(45, 183, taskRemindType.taskFuBen, false);
        AddTaskRemind(46, 187, taskRemindType.taskFuBen, false);
        AddTaskRemind(47, 191, taskRemindType.taskFuBen, false);
        AddTaskRemind(48, 195, taskRemindType.taskFuBen, false);
        AddTaskRemind(49, 200, taskRemindType.taskFuBen, false);
        AddTaskRemind(50, 204, taskRemindType.taskFuBen, false);
        AddTaskRemind(51, 205, taskRemindType.taskFuBen, false);
        //主界面40
        AddTaskRemind(52, 40, taskRemindType.taskMainBuild, false);

        //搬迁
        AddTaskRemind(53, 0, taskRemindType.taskBanQian, false);
        AddTaskRemind(54, 206, taskRemindType.taskFuBen, false);
        AddTaskRemind(55, 213, taskRemindType.taskFuBen, false);
        AddTaskRemind(56, 221, taskRemindType.taskFuBen, false);
        AddTaskRemind(57, 230, taskRemindType.taskFuBen, false);
        AddTaskRemind(58, 235, taskRemindType.taskFuBen, false);
        AddTaskRemind(59, 260, taskRemindType.taskFuBen, false);
        AddTaskRemind(60, 285, taskRemindType.taskFuBen, false);
        AddTaskRemind(61, 310, taskRemindType.taskFuBen, false);
        AddTaskRemind(62, 670, taskRemindType.taskFuBen, false);
        AddTaskRemind(63, 680, taskRemindType.taskFuBen, false);
        AddTaskRemind(64, 700, taskRemindType.taskFuBen, false);
        AddTaskRemind(65, 720, taskRemindType.taskFuBen, false);
        AddTaskRemind(66, 740, taskRemindType.taskFuBen, false);
        AddTaskRemind(67, 760, taskRemindType.taskFuBen, false);

    }
    /// <summary>
    /// Stores one taskRemind under its taskId. Entries start with taskState false, which the
    /// handlers read as not armed.
    /// </summary>
    public void AddTaskRemind(int taskId, int taskNum, taskRemindType taskType, bool taskState)
    {
        taskRemind _task = new taskRemind();
        _task.taskId = taskId;
        _task.taskNum = taskNum;
        _task.taskType = taskType;
        _task.taskState = taskState;
        taskList.Add(_task.taskId, _task);
    }
    /// <summary>
    /// Plays the book sprite animation. ViewUpdataTaskRemind repeats it once a second while the
    /// claim look shows and refers to it by name as a string, so renaming this method silently
    /// stops the animation.
    /// </summary>
    public void DoAnimation() 
    {
        GameTools.DoAnimation(this._taskBookSprite.gameObject, 1, 0);
    }
    
    /// <summary>
    /// Redraws the reminder for the current step. Once the main line is done it hides everything.
    /// Otherwise it picks textures and claim text from the entry's and the server's task state,
    /// then loads the step description from DT_TskInf.
    /// </summary>
    public void ViewUpdataTaskRemind()
    {

        taskId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.LogWarning("taskId " + taskId);
        if (taskId >= 67) 
        {
            // The congratulation dialogue shows only while the toggle is still enabled, and the
            // toggle is disabled right after, so later calls skip it.
            if (_taskRemindBtn.controlIsEnabled) 
            {
                dialogue(100, "恭喜您主线任务已经全部完成!");
            }
            _taskBgSprite.Hide(true);
            _taskBookSprite.Hide(true);
            _taskRemindBtn.controlIsEnabled = false;
            _taskRemindBtn.Hide(true);
            _taskDescription.Hide(true);
            // Stops any repeating book animation left from a claim look.
            CancelInvoke("DoAnimation");
            return;
        }
        int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        int ibTyro = 0;
        if (bTyro == 0)
        {
            taskId = 0;
        }
        else
        {
            ibTyro = 1;
        }
        // Scans the table for the current key. If no key matches, neither the textures nor the
        // text change.
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId + ibTyro)
            {
                // Requires taskInfoStateCaches to hold at least one entry; element 0 supplies the
                // server-side task state used below.
                TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];


                taskRemind _task = (taskRemind)de.Value;
                string desStr = string.Empty;
                // Shows the claim look when the entry is not armed (not started, or already
                // completed) or when the server marks the task done. It swaps both textures,
                // cancels any earlier repeat before starting the animation again, and sets the red
                // claim text.
                if (!_task.taskState || _taskState.taskState)
                {
                    TaskFinish = true;
                    Texture2D imgTexture = Resources.Load("_View_RenWuTiShi/118") as Texture2D;
                    _taskBgSprite.renderer.material.mainTexture = imgTexture;
                	Texture2D imgTexture1 = Resources.Load("_View_RenWuTiShi/00013") as Texture2D;
                _taskBookSprite.renderer.material.mainTexture = imgTexture1;
                    _task_IsFinished = true;
                    CancelInvoke("DoAnimation");
                    InvokeRepeating("DoAnimation", 0, 1);
                    desStr = "[#ff0000]点击领取奖励";
                }
                else if (_task.taskState || !_taskState.taskState)
                {
                    TaskFinish = false;
                    _task_IsFinished = false;
                    Texture2D imgTexture = Resources.Load("_View_RenWuTiShi/117") as Texture2D;
                _taskBgSprite.renderer.material.mainTexture = imgTexture;
                	Texture2D imgTexture1 = Resources.Load("_View_RenWuTiShi/00014") as Texture2D;
                _taskBookSprite.renderer.material.mainTexture = imgTexture1;
                    CancelInvoke("DoAnimation");
                }

                // The query runs inside a transaction that is committed before the rows are read.
                // Each row overwrites the description, so the last row with this ID wins; with no
                // rows, the previous text stays.
                Mono.Data.Sqlite.SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
                string sqlSkill = "SELECT * FROM DT_TskInf WHERE  ID = '" + (taskId + ibTyro) + "'";
                //执行sql语句
                Mono.Data.Sqlite.SqliteDataReader dataReader = ClientSqllite.db.ExecuteQuery(sqlSkill);
                trans.Commit();
                while (dataReader.Read())
                {
                    _taskDescription.Text = dataReader.GetString(dataReader.GetOrdinal("Description")) + desStr;
                }
                break;
            }
        }

    }
    public void ViewUpdataTaskRemindSave()
    {
        // Does nothing beyond calling ViewUpdataTaskRemind.
        ViewUpdataTaskRemind();
    }
    
    public void BtnCloseAndOpen()
    {

        
    }
    
    // Update is called once per frame
    void Update()
    {
        // Nothing runs until the server task-state cache has an entry, not even SMUpdate, because
        // the handlers read its element 0.
        if (GameDatas.tServerUserData.taskInfoStateCaches.Count == 0)
            return;

        taskId = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        int ibTyro = 0;
        if (bTyro == 0) 
        {
            taskId = 0;
        }
        else 
        {
            ibTyro = 1;
        }
        
        int _taskId = taskId + ibTyro;
        // Each case must agree with the type stored under that key in initTaskRemind. The handlers
        // run every frame, so each one guards itself through the entry's taskState and acts only
        // on a change.
        switch (_taskId)
        {
            case 0:
                createNameAndSelectOcc(_taskId);
                break;
            case 2:
                userLevelUp(_taskId);
                break;
            case 3:
                skillTask(_taskId);
                break;
            #region 装备任务
            case 5:
                equipTask(_taskId);
                break;
            #endregion

            #region 主界面修建任务
            case 7:
                mainBuildLevel(_taskId, 10);
                break;
            case 11:
                mainBuildLevel(_taskId, 15);
                break;
            case 15:
                mainBuildLevel(_taskId, 20);
                break;
            case 20:
                mainBuildLevel(_taskId, 25);
                break;
            case 29:
                mainBuildLevel(_taskId, 30);
                break;
            case 41:
                mainBuildLevel(_taskId, 35);
                break;
            case 52:
                mainBuildLevel(_taskId, 40);
                break;
            #endregion



            case 9:
                joinCityTask(_taskId);
                break;
            case 25:


                moveCity(_taskId);
                break;
            case 42:
                moveCity(_taskId);
                break;
            case 53:
                moveCity(_taskId);
                break;
            case 16:
                selectWorldCity(_taskId);
                break;
            #region 副本部分
            case 1:
            case 4:
            case 6:
            case 10:
            case 14:

            case 18:
            case 19:
            case 21:
            case 22:
            case 23:
            case 24:

            case 26:
            case 27:
            case 28:

            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
            
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:

            case 43:
            case 44:
            case 45:
            case 46:
            case 47:

            case 48:
            case 49:
            case 50:
            case 51:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 63:
            case 64:
            case 65:
            case 66:
            case 67:
                DuplicateBattle(_taskId);
                break;
            #endregion
            #region 商店
            case 12:

                shopTask(_taskId);
                break;
            #endregion
            #region 市场-钱坤
            case 13:

                geminlaTask(_taskId);
                break;
            #endregion
            #region 攻打世界玩家
            case 17:

                AttWoldUser(_taskId);
                break;
            #endregion
            #region 
            case 8:
                treasuryLevel(_taskId, 10);
                break;
            #endregion
            
                
        }


        // Runs after the dispatch on every frame that passes the cache check.
        m_pStateMachine.SMUpdate();

    }
    #region 任务引导位置
    /// <summary>
    /// Spawns one cursor prefab clone at each position in poss and keeps them in a new _Cursors
    /// array of the same length.
    /// </summary>
    public void instanceClone(Vector3[] poss)
    {
        _Cursors = new GameObject[poss.Length];
        for (int i = 0; i < poss.Length; i++) 
        {
            _Cursors[i] = new GameObject();
            _Cursors[i] = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindNoCollider") as GameObject, poss[i], Quaternion.identity);
        }
    }
    #endregion
    #region 选择世界地图城市
    /// <summary>
    /// Country selection, key 16. The step completes once the state machine reaches
    /// selectWorldEndStep, which re-enables every world-city button. Arming disables all of those
    /// buttons except three.
    /// </summary>
    public void selectWorldCity(int taskId)
    {
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                State<TaskRemind> mCurrentState = this.GetFSM().CurrentState();
                // Reads bTyro here, a different field from the cbOccupation used elsewhere; arming
                // requires it to be non-zero.
                int bTyro = GameDatas.tServerUserData.c_gr_l.bTyro;
                if (_task.taskState && mCurrentState == selectWorldEndStep.Instance())
                {

                    foreach (UIButton _uibtn in _BuildingLevelUp._WordCityBtns) 
                    {
                        _uibtn.controlIsEnabled = true;
                    }
                    runNavition();
                    _task.taskState = false;

                }
                else if (!_task.taskState && mCurrentState != selectWorldEndStep.Instance() && bTyro !=0)
                {

                    // Only the buttons at positions 2, 6 and 10 in _WordCityBtns' enumeration
                    // order stay enabled; every other button is disabled.
                    int idx = 0;
                    foreach (UIButton _uibtn in _BuildingLevelUp._WordCityBtns)
                    {
                        _uibtn.controlIsEnabled = false;
                        switch (idx) 
                        {
                            case 2:
                            _uibtn.controlIsEnabled = true;
                            
                            break;
                            case 6:
                            _uibtn.controlIsEnabled = true;
                            
                            break;
                            case 10:
                            _uibtn.controlIsEnabled = true;
                            
                            break;
                        }
                        idx++;
                    }
                    taskPanelBackNavigation();
                    runNavition();
                    // The cursor and the first guide step appear only while the server says the
                    // task is not done. The entry is armed either way, so this branch does not
                    // repeat.
                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    if (!_taskState.taskState)
                    {
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
                        GetFSM().ChangeState(selectWorldOneStep.Instance());
                    }
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion

    #region 市场-钱坤按钮
    /// <summary>
    /// Step 13 completes only when the state machine sits at GeminlaEndStep and _Geminla reports
    /// isGeminla. While isGeminla is false, an armed entry simply waits.
    /// </summary>
    public void geminlaTask(int taskId)
    {
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                State<TaskRemind> mCurrentState = this.GetFSM().CurrentState();
                if (mCurrentState == GeminlaEndStep.Instance() && _task.taskState)
                {
                    if (_Geminla.isGeminla)
                    {
                        runNavition();
                        _task.taskState = false;
                    }

                }
                else if (!_task.taskState && mCurrentState != GeminlaEndStep.Instance())
                {

                    taskPanelBackNavigation();
                    runNavition();
                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    if (!_taskState.taskState)
                    {
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
                        GetFSM().ChangeState(GeminlaOneStep.Instance());
                    }
                    _task.taskState = true;
                    // Cleared on arming so that a flag left over from earlier cannot complete the
                    // step immediately.
                    _Geminla.isGeminla = false;
                }
                break;
            }
        }
    }
    #endregion
    /// <summary>
    /// Spawns a new cursor prefab clone at z -150, stores it in _Cursor and returns it.
    /// </summary>
    public GameObject cloneCusor() 
    {
        return _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
    }
    #region 商店按钮
    /// <summary>
    /// Step 12 uses isOpenShop as its completion signal. Unlike most handlers, arming always spawns
    /// the cursor and enters TaskRemind_ShopOneState, without checking the server task state.
    /// </summary>
    public void shopTask(int taskId)
    {
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                if (isOpenShop && _task.taskState)
                {

                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && !isOpenShop)
                {
                    taskPanelBackNavigation();
                    runNavition();
                    _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -159), Quaternion.identity);
                    isOpenShop = false;
                    GetFSM().ChangeState(TaskRemind_ShopOneState.Instance());
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion

    #region 升级按钮功能引导
    /// <summary>
    /// Step 2. Arming records the current level in oldLevel, and completion needs a higher level
    /// later. For example, armed at level 5, oldLevel is 5, and reaching level 6 completes the
    /// step. oldLevel stays 5 afterwards, so the arm branch, which needs -1, does not run again
    /// until Start resets it.
    /// </summary>
    public void userLevelUp(int taskId)
    {

        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                int curLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
                if (curLevel > oldLevel && _task.taskState && oldLevel != -1)
                {
                    
                    IsTaskSucess = true;
                    TaskInfo.TaskGetResucess = false;
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && oldLevel == -1)
                {
                    IsBookBack = false;
                    IsTaskSucess = false;
                    TaskInfo.TaskGetResucess = false;
                    oldLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;


                    taskPanelBackNavigation();
                    runNavition();

                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    if (!_taskState.taskState)
                    {
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -159), Quaternion.identity);
                        GetFSM().ChangeState(TaskRemind_UserLvUpMoveBgState.Instance());

                    }

                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion

    #region 处理主界面建筑升级(主界面主建筑)
    /// <summary>
    /// Main-building steps. taskLevel comes from Update, and buildLevel is the server's
    /// cbMainLevel. For key 11 with level 15: while the entry is unarmed, the guard is false and
    /// the server is false, building level 12 arms it (12 &lt;= 15). Once the level reaches 15, the
    /// next frame completes it.
    /// </summary>
    public void mainBuildLevel(int taskId, int taskLevel)
    {

        foreach (DictionaryEntry de in taskList)
        {

            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                buildLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
                TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                // If the server already marks the task done, the entry is armed silently, without
                // navigation, so the completion check below can fire. The guard stops this block
                // from repeating.
                if (_taskState.taskState && !_task.taskState && !IsMainBuildFinish)
                {
                    IsMainBuildFinish = true;

                    _task.taskState = true;
                }
                // Completes when the level has reached the target and the entry is armed:
                // navigation runs and the entry is disarmed.
                if (buildLevel >= taskLevel && _task.taskState)
                {
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && buildLevel <= taskLevel && !IsMainBuildFinish)
                {
                    IsMainBuildFinish = true;
                    runNavition();

                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion

    #region 处理主界面建筑升级(国库-主建筑)
    /// <summary>
    /// Uses the same scheme as mainBuildLevel for the treasury (key 8, level 10), reading
    /// cbTreasuryLevel and guarded by IsTreasuryLevelFinish.
    /// </summary>
    public void treasuryLevel(int taskId, int taskLevel)
    {

        foreach (DictionaryEntry de in taskList)
        {

            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                TreasuryLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel;
                TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                if (_taskState.taskState && !_task.taskState && !IsTreasuryLevelFinish)
                {
                    IsTreasuryLevelFinish = true;

                    _task.taskState = true;
                }
                if (TreasuryLevel >= taskLevel && _task.taskState)
                {
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && TreasuryLevel <= taskLevel && !IsTreasuryLevelFinish)
                {
                    IsTreasuryLevelFinish = true;
                    runNavition();

                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion
    #region 处理搬迁按钮
    /// <summary>
    /// Step 9 completes when the server's moveCityResult turns true. Arming needs it false. Only
    /// while the server task is not done does arming also spawn the cursor and enter
    /// joinCityOneStep.
    /// </summary>
    public void joinCityTask(int taskId)
    {

        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                moveCityResult = GameDatas.tServerUserData.moveCityResult;
                if (moveCityResult && _task.taskState)
                {

                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && !GameDatas.tServerUserData.moveCityResult)
                {

                    taskPanelBackNavigation();
                    runNavition();

                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    if (!_taskState.taskState)
                    {
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
                        GetFSM().ChangeState(joinCityOneStep.Instance());
                    }
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    /// <summary>
    /// The later move steps (25, 42 and 53) use the same moveCityResult signal. They arm with
    /// navigation only, with no cursor and no state change.
    /// </summary>
    public void moveCity(int taskId)
    {

        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                moveCityResult = GameDatas.tServerUserData.moveCityResult;
                if (moveCityResult && _task.taskState)
                {
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && !moveCityResult)
                {
                    runNavition();
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion
    #region 处理副本战斗胜利按钮（动画效果的进度）
    /// <summary>
    /// Dungeon steps. Completion needs a win recorded in taskStateCaches for the entry's taskNum.
    /// For example, key 4 has taskNum 16, so a cache entry with Id 16 and IsWin true completes the
    /// step once it is armed.
    /// </summary>
    public void DuplicateBattle(int taskId)
    {

        if (GameDatas.tServerUserData.taskStateCaches == null)
            return;

        foreach (DictionaryEntry de in taskList)
        {

            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                // The first matching win ends the scan. When no winning entry matches, this newly
                // constructed cache is what gets tested below.
                taskStateCache _tasCache = new taskStateCache();
                foreach (taskStateCache _staCache in GameDatas.tServerUserData.taskStateCaches)
                {
                    if (_staCache.Id == _task.taskNum && _staCache.IsWin == true)
                    {
                        _tasCache = _staCache;
                        break;
                    }
                }

                // Completing and arming exclude each other. A win while armed completes the step;
                // no win while unarmed arms it; a win found before arming leaves the entry
                // untouched.
                if (_tasCache.IsWin && _task.taskState)
                {
                    TaskInfo.IsTaskSucess = true;
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_tasCache.IsWin && !_task.taskState)
                {
                    // Set before the refresh, which shows the claim look while it is false.
                    _task.taskState = true;
                    runNavition();
                }
                break;
            }
        }
    }
    #endregion
    #region 起名创建角色按钮
    /// <summary>
    /// Step 0 runs only while cbOccupation is 0. Arming hides the three main-screen buttons and
    /// runs the dedicated step-0 navigation instead of runNavition.
    /// </summary>
    public void createNameAndSelectOcc(int taskId)
    {
        int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (bTyro != 0)
        {
            return;
        }
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;

                byte occ = GameDatas.tServerUserData.c_gr_l.cbOccupation;
                if (occ != 0 && _task.taskState)
                {
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && occ == 0)
                {

                    ClosePrimButton();
                    runCreateNameAndSelectOccNavition();
                    _task.taskState = true;
                }
                break;
            }
        }
    }

    //创建角色之后关闭主界面按钮
    public void ClosePrimButton() 
    {
        _Exchequer.Hide(true);
        _Residence.Hide(true);
        _Trials.Hide(true);
    }
    #endregion
    #region 修炼按钮功能引导
    /// <summary>
    /// Step 3 is skipped while no occupation is chosen. It completes once the state machine reaches
    /// TaskRemind_SkillEndState while the entry is armed.
    /// </summary>
    public void skillTask(int taskId)
    {
        int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (bTyro == 0)
        {
            return;
        }
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                State<TaskRemind> mCurrentState = this.GetFSM().CurrentState();
                if (mCurrentState == TaskRemind_SkillEndState.Instance() && _task.taskState)
                {
                    IsTaskSucess = true;
                    TaskInfo.TaskGetResucess = false;
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && mCurrentState != TaskRemind_SkillEndState.Instance())
                {
                    taskPanelBackNavigation();
                    runNavition();
                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    // Only while the server task is not done are the success flags cleared, the
                    // cursor spawned and TaskRemind_SkillOneState entered.
                    if (!_taskState.taskState)
                    {
                        IsBookBack = false;
                        TaskInfo.TaskGetResucess = false;
                        IsTaskSucess = false;
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
                        GetFSM().ChangeState(TaskRemind_SkillOneState.Instance());
                    }
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion
    #region 装备按钮功能引导
    /// <summary>
    /// Step 5 follows the same scheme as skillTask, with TaskRemind_EquipEndState as the completion
    /// state and TaskRemind_EquipOneState as the first guide step.
    /// </summary>
    public void equipTask(int taskId)
    {
        int bTyro = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (bTyro == 0)
        {
            return;
        }
        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;

                State<TaskRemind> mCurrentState = this.GetFSM().CurrentState();
                if (mCurrentState == TaskRemind_EquipEndState.Instance() && _task.taskState)
                {
                    runNavition();
                    _task.taskState = false;
                }
                else if (!_task.taskState && mCurrentState != TaskRemind_EquipEndState.Instance())
                {
                    taskPanelBackNavigation();
                    runNavition();
                    TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                    if (!_taskState.taskState)
                    {
                        Debug.Log("_View_RenWuTiShi/Prefab/taskRemindSprite");
                        _Cursor = (GameObject)Instantiate(Resources.Load("_View_RenWuTiShi/Prefab/taskRemindSprite") as GameObject, new Vector3(0, 0, -150), Quaternion.identity);
                        GetFSM().ChangeState(TaskRemind_EquipOneState.Instance());
                    }
                    _task.taskState = true;
                }
                break;
            }
        }
    }
    #endregion
    #region 攻打世界玩家
    /// <summary>
    /// Step 17 completes on the server task state, latched in AttActorIsWin. With the server state
    /// true and the flag false, the entry is armed, the flag is set, and the second check completes
    /// it in the same call. With the server state false, the entry arms once and then waits.
    /// </summary>
    public void AttWoldUser(int taskId)
    {

        foreach (DictionaryEntry de in taskList)
        {
            if ((int)de.Key == taskId)
            {
                taskRemind _task = (taskRemind)de.Value;
                TaskState _taskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
                if (_taskState.taskState && !AttActorIsWin)
                {

                    _task.taskState = true;

                    AttActorIsWin = true;
                }
                if (_task.taskState && AttActorIsWin)
                {

                    runNavition();
                    _task.taskState = false;

                }
                else if (!_task.taskState && !AttActorIsWin)
                {
                    runNavition();
                    _task.taskState = true;
                }

            }
        }

    }
    #endregion
    #region 克隆文本提示
    
    /// <summary>
    /// Clones _TaskRemindText at z -150 and returns the clone; the caller owns it.
    /// </summary>
    public GameObject InstantiateObj( ) 
    {
        return (GameObject)Instantiate(_TaskRemindText, new Vector3(0, 0, -150), Quaternion.identity);

    }
    
    #endregion
    /// <summary>
    /// Returns the machine created in Start; before Start has run, it is null.
    /// </summary>
    public StateMachine<TaskRemind> GetFSM()
    {
        return m_pStateMachine;
    }
    /// <summary>
    /// Forwards every telegram to the state machine, whose result is returned unchanged.
    /// </summary>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }


    /// <summary>
    /// Step-0 navigation. It dismisses {1} and then brings in {51}, each through the inherited
    /// dictionaries holding a single array under key 0.
    /// </summary>
    public void runCreateNameAndSelectOccNavition()
    {
        Debug.LogWarning("####################################################");
        BringInPkg = new int[] { 51 };
        DissMissPkg = new int[] { 1 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISSMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, _BringIn);
    }
    /// <summary>
    /// Refresh used on completion by every handler and on arming by most of them. It rebuilds the
    /// arrays through initNavigationArray and brings in {23} only while the teach state is above 0.
    /// It always sends the update-success message with {23}.
    /// </summary>
    public void runNavition()
    {
        initNavigationArray();
        if (GameDatas.tServerUserData._CMD_GR_TeachState.State > 0)
        {
            ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, _BringIn);
        }
        UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_UPDATA_SUCESS, new int[] { 23 });


    }

    /// <summary>
    /// Dismisses {22, 22, 21, 15, 20}, then brings in {1}. Several handlers call this before
    /// runNavition when they arm, and runNavition then overwrites these arrays.
    /// </summary>
    public void taskPanelBackNavigation()
    {
        BringInPkg = new int[] { 1 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        DissMissPkg = new int[] { 22, 22, 21, 15, 20 };
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISSMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, _BringIn);


    }
    /// <summary>
    /// Replaces the inherited navigation members with fresh single-entry dictionaries under key 0:
    /// bring-in {23}, dismiss {1} and bring-back {1}.
    /// </summary>
    public void initNavigationArray()
    {

        BringInPkg = new int[] { 23 };
        DissMissPkg = new int[] { 1 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    /// <summary>
    /// Same layout as initNavigationArray, except that bring-in holds {21, 15, 20}.
    /// </summary>
    public void initTaskInfoNavigationArray()
    {

        BringInPkg = new int[] { 21, 15, 20 };
        DissMissPkg = new int[] { 1 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    /// <summary>
    /// Starts a delay of time seconds, during which isInvoke reads false. Invoke finds invokeResult
    /// by name, so renaming that method breaks the delay.
    /// </summary>
    public void invokeMethods(float time)
    {
        isInvoke = false;
        Invoke("invokeResult", time);
    }
    public void invokeResult()
    {
        isInvoke = true;
    }   
    /// <summary>
    /// Returns the hint line for a guide step; any TASK_TEXT value without a case yields an empty
    /// string.
    /// </summary>
    public string GetTaskText(TASK_TEXT _text) 
    {
        string _textStr = string.Empty;
        switch (_text) 
        {
            case TASK_TEXT.UserLevel_One:
                _textStr = "亲,点这里升级英雄噢!";
            break;
            case TASK_TEXT.UserLevel_Two:
                _textStr = "请猛按这里...";
            break;
            case TASK_TEXT.UserLevel_Three:
                _textStr = "修炼,升级英雄吧!(需要耗费能量).";
            break;
            case TASK_TEXT.UserLevel_Four:
                _textStr = "嘿,返回城池去喽!";
            break;
            case TASK_TEXT.Skill_One:
                _textStr = "神秘的技能,全在这里了喔!";
            break;
            case TASK_TEXT.Skill_Two:
                _textStr = "选择一项神技!(必须可拖拽的技能哦~).";
            break;
            case TASK_TEXT.Skill_Three:
                _textStr = "拖动神技至上方技能栏,战斗时就能释放此神技!";
            break;
            case TASK_TEXT.Skill_Four:
                _textStr = "走你!(更多神技相关信息请查阅游戏内帮助)";
            break;
            case TASK_TEXT.Equip_One:
                _textStr = "恭喜您的角色可以穿装备喽!";
            break;
            case TASK_TEXT.Equip_Two:
                _textStr = "选择任意装备.";
            break;
            case TASK_TEXT.Equip_Three:
                _textStr = "我穿!";
            break;
            case TASK_TEXT.Equip_Four:
                _textStr = "更多神装尽在副本中掉落,英雄还在等什么!";
            break;
            case TASK_TEXT.JoinCity_One:
                _textStr = "英雄,你天资聪颖,潜力无限,去外边的世界闯荡去吧!";
            break;
            case TASK_TEXT.JoinCity_Two:
                _textStr = "徐州之林,聚集了和你一样充满梦想的英雄,去和他们打个招呼吧!";
            break;
            case TASK_TEXT.JoinCity_Three:
                _textStr = "英雄坐标在搬迁后会发生改变.";
            break;
            case TASK_TEXT.JoinCity_Four:
                _textStr = "回新城池咯!";
            break;
            case TASK_TEXT.JoinCity_Five:
                _textStr = "点击返回按钮,回到城池界面."; 
            break;
            case TASK_TEXT.Ship_One:
                _textStr = "老大,我这里有卖稀有装备呢!";
            break;
            case TASK_TEXT.Ship_Two:
                _textStr = "跳楼价,大出血,业界良心!";
            break;
            case TASK_TEXT.Ship_Three:
                _textStr = "琳琅满目,货比三家,吊丝福利,懒汉专属!";
            break;
            case TASK_TEXT.Ship_Four:
                _textStr = "选定后请猛击购买!";
            break;
            case TASK_TEXT.Ship_Five:
                _textStr = "嘻嘻,欢迎下次惠顾!"; 
            break;
            
            case TASK_TEXT.Geminla_One:
                _textStr = "想让武器发挥更高的战斗潜能?请随我来!"; 
            break;
            case TASK_TEXT.Geminla_Two:
                _textStr = "注意看我的手法!"; 
            break;
            case TASK_TEXT.Geminla_Three:
                _textStr = "用<钱>坤,为武器灌注一条进化之路!"; 
            break;
            case TASK_TEXT.Geminla_Four:
                _textStr = "嘿哟嘿呦,当当当当!(<钱>坤升级,有一定几率会失败!)"; 
            break;
            case TASK_TEXT.Geminla_Five:
                _textStr = "记住要领,英雄,我可是很忙的!"; 
            break;
            case TASK_TEXT.SelectWorld_One:
                _textStr = "魏蜀吴三国正在向你发起召唤!"; 
            break;
            case TASK_TEXT.SelectWorld_Wei:
                _textStr = "魏国一个地域广博,人才济济的国家."; 
            break;
            case TASK_TEXT.SelectWorld_Shu:
                _textStr = "蜀国素来有天府之国之称,富庶而将广."; 
            break;
            case TASK_TEXT.SelectWorld_Wu:
                _textStr = "吴国的英雄才德兼备,善于审时度势."; 
            break;
            case TASK_TEXT.SelectWorld_Two:
                _textStr = "英雄,以你的修为,一定会为国家做出巨大贡献的!"; 
            break;
        }
        return _textStr;
    }
}
