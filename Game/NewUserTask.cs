/*
 * Runs the new-player tutorial as a StateMachine<NewUserTask>. Start builds the machine with a
 * global state and an idle state, registers the entity under id 618, and takes the teach state
 * from GameDatas.tServerUserData. iniDataAndDelegate then calls checkTask, which maps the server's
 * State and Isfinish pair to a tutorial state. Update ticks the machine every frame, and
 * HandleMessage forwards telegrams to it. The states use the inspector-wired panels, buttons and
 * prefabs, plus the clone, hide and destroy helpers, to show reminders and finish effects.
 * cmdtoServer serializes the teach state and dispatches it as a system package.
 */
using UnityEngine;

public partial class NewUserTask : BaseGameEntity
{
    
    /// <summary>
    /// 左右选择板开始
    /// </summary>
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
  

    /// <summary>
    /// 上方任务板开始
    /// </summary>
    /// 
    public UIPanelManager _taskPanelShowMgr;
    public UIPanel _taskPanelShowPanel;
    public SpriteText _taskPanelText;
    public UIButton _taskPanelHitButton;
    /// <summary>
    /// 完成任务prefab
    /// </summary>   
    public GameObject _TaskFinishPrefab;
    [HideInInspector]
    public GameObject _TaskFinishObject;



    /// <summary>
    /// Cleared at the start of every cmdtoServer call.
    /// </summary>
    public bool SendDataToServr = false;
    /// <summary>
    /// 提醒控件开始
    /// </summary>

    public UIStateToggleBtn _taskRemindBtn;
    public UIPanel _TaskRemind_Panel;

    public UIRadioBtn _Battle_btn;
    public GameObject _taskRemindSprite;
    [HideInInspector]
    public GameObject _taskRemindObject;

    public GameObject _TaskRemindText;
    [HideInInspector]
    public GameObject _taskRemindTextObject;
    /// <summary>
    /// 提醒控件结束
    /// </summary>
    /// 
    /// <summary>
    /// 大正战开始 task3
    /// </summary>
    public UIPanel _ZhengZhan_Da_Panel;
    public UIScrollList FirstList;
    /// <summary>
    /// 小正战开始 task3
    /// </summary>
    public UIPanel _ZhengZhan_Xiao_Panel;

    public UIScrollList SecondList;

    /// <summary>
    /// 进攻和攻略开始 task3
    /// </summary>
    public UIPanel _JinGong_GongLue_Panel;
    public UIButton _jingongBtn;
    /// <summary>
    /// 程远志任务 等级 task4
    /// </summary>
    public static int ChengYuanZhiTaskId;

    /// <summary>
    /// 队伍task5
    /// </summary>
    public UIPanel _ZhengZhan_CreateDuiWu_Panel;
    public UIButton CreateDuiWu;
    /// <summary>
    /// 队伍task5
    /// </summary>
    public UIPanel _ZhengZhan_DuiWuInfo_Panel;
    /// <summary>
    /// 解散队伍
    /// </summary>
    [HideInInspector]
    public UIButton jiesan_lidui;
    public DuiWuInfo _DuiWuInfo;
    public UIButton _Tak_Reaw_Btn;




    public UIPanel _Task_Main_Panel;

    public UIButton _magic_book_back;
    public UIInteractivePanel _BgPanel;
    /// <summary>
    /// 等级升级
    /// </summary>
    public UIPanel _level_panel;
    public UIBtnChangePanel _Residence_btn;
    public BuildingLevelUp _BuildingLevelUp;

    public UIPanel _ZhengShui_Panel;
    public UIButton _Zs_btn;
    public UIButton _Qzzs_btn;
    public UIButton _ClearCd_btn;

    public UIPanel _ShowDialoguePnael;
    public UIButton _EnterButton;


    public UIButton _back_btn;

    public RevenueSave _RevenueSave;
    public UIPanel _top;
    public SimpleSprite _magic;
    public SimpleSprite _food;
    public UIBtnChangePanel _LevelClose_btn;
    public UIBtnChangePanel _Altar_btn;
    public UIBtnChangePanel _Shop_btn;
    public CMD_GR_TeachState _CMD_GR_TeachState;
    public UIBtnChangePanel _trialBtn;
    public Transform _trialPos;
    /// <summary>
    /// Created in Start, so GetFSM, HandleMessage and Update must not run before Start.
    /// </summary>
    private StateMachine<NewUserTask> m_pStateMachine;

    /// <summary>
    /// 跳步骤是任务的最大值
    /// </summary>
    public static int skipNumber = 1000;

    //起始化
    void Start()
    {
        // The field is static and so shared across instances; every Start resets it to 2.
        ChengYuanZhiTaskId = 2;
        m_pStateMachine = new StateMachine<NewUserTask>(this);

        // The id is set before RegisterEntity and before cmdtoServer, which passes ID() as the
        // sender of its message.
        base.SetID(618);
        // The global state is installed before the current state, so both exist before the first
        // SMUpdate.
        m_pStateMachine.SetGlobalStateState(NewUserTaskGlobal.Instance());
        m_pStateMachine.SetCurrentState(NewUserTaskIdle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        _CMD_GR_TeachState = new CMD_GR_TeachState();
        // The instance created on the line above is replaced at once, so the teach state used from
        // here on is the one held in GameDatas.tServerUserData.
        _CMD_GR_TeachState = GameDatas.tServerUserData._CMD_GR_TeachState;
        // Must follow the assignment above, because iniDataAndDelegate reads Isfinish, State and
        // TCHnum1 from _CMD_GR_TeachState.
        iniDataAndDelegate();
        IsTanlentSucess = false;
    }




    public void iniDataAndDelegate()
    {        
        Debug.LogWarning("是否完成" + _CMD_GR_TeachState.Isfinish);
        Debug.LogWarning("步骤" + _CMD_GR_TeachState.State);
        Debug.LogWarning("添加一个返回位置可能有用" + _CMD_GR_TeachState.TCHnum1);
        int _CallIdentityByTasking = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        Debug.LogWarning("           _CMD_GR_TeachState.State    " + GameDatas.tServerUserData._CMD_GR_TeachState.State);
        // Tasks are checked only when the occupation is nonzero and State is below skipNumber. For
        // example, after a skip State is 1000, so checkTask is not called and the machine stays
        // idle from Start.
        if (_CallIdentityByTasking != 0 && GameDatas.tServerUserData._CMD_GR_TeachState.State < NewUserTask.skipNumber)
        {
            Debug.LogWarning("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            checkTask();
        }       

        // The trial button handler is registered whether or not checkTask ran.
        _trialBtn.AddValueChangedDelegate(trailBtn);
    }

    public void trailBtn(IUIObject obj)
    {
        DestroyTalentAndZhuanShu();

    }

    /// <summary>
    /// Each sprite and text pair is destroyed only when its sprite object is non-null. Unity
    /// reports destroyed objects as null once the frame ends, so a later call skips pairs that are
    /// already gone.
    /// </summary>
    public void DestroyTalentAndZhuanShu(){
        if(_taentObj != null){
            Destroy(_taentObj.gameObject);
            Destroy(_taentObjText.gameObject);
        }
        if(_zhuanShuObj != null){
            Destroy(_zhuanShuObj.gameObject);
            Destroy(_zhuanShuObjText.gameObject);
        }
    }

    public void ForResultCheckTask()
    {
        // Only step 1 is handled here. An unfinished step 1 enters zzXiaoFuBen and a finished one
        // goes idle; any other State leaves the current state unchanged.
        ushort _State = _CMD_GR_TeachState.State;
        switch (_State)
        {
            case 1:
                if (_CMD_GR_TeachState.Isfinish == 0)
                {
                    GetFSM().ChangeState(zzXiaoFuBen.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            default:
                break;

        }
    }


    /// <summary>
    /// 扬州任务 每次进入民房或城外出去的时候，以服务器返回的数据为依据来进入不同的状态
    /// </summary>
    public void checkTask()
    {

        Debug.LogWarning("_CMD_GR_TeachState.State  " + _CMD_GR_TeachState.State);
        // Each case sends an unfinished step (Isfinish == 0) to its tutorial state and a finished
        // step to idle. Any State not listed, such as 7 or 1000, falls to the default and also
        // goes idle.
        switch (_CMD_GR_TeachState.State)
        {

            case 0:
                int _CallIdentityByTasking = GameDatas.tServerUserData.c_gr_l.cbOccupation;
                // In step 0, a player with occupation 0 goes idle even when the step is
                // unfinished.
                if (_CallIdentityByTasking == 0)
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                else if (_CMD_GR_TeachState.Isfinish == 0)
                {
                    GetFSM().ChangeState(taskOneTaskHit.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            case 1:

                if (_CMD_GR_TeachState.Isfinish == 0)
                {
                    GetFSM().ChangeState(taskTwoOneFightStep_One.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            case 2:
                Debug.Log ("程远志任务完成 " + _CMD_GR_TeachState.Isfinish);
            	if (_CMD_GR_TeachState.Isfinish == 0) {
                    // Step 2 uses EnForceGetTaskResult, while steps 3 and 4 use
                    // EnforceGetTaskResult. These are two separate state classes whose names
                    // differ only in case.
                    GetFSM().ChangeState(EnForceGetTaskResult.Instance());
                } else {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            case 3:
            case 4:
                if (_CMD_GR_TeachState.Isfinish == 0)
                {
                    GetFSM().ChangeState(EnforceGetTaskResult.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            case 5:
            case 6:

                if (_CMD_GR_TeachState.Isfinish == 0)
                {
                	Debug.LogWarning("官邸介绍开始了--重新进入");
                    GetFSM().ChangeState(GuanDiInfo.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;
            default:
                GetFSM().ChangeState(NewUserTaskIdle.Instance());
                break;
        }
    }


    /// <summary>
    /// 过去 当从task里面去到 部队的时候检测任务
    /// TaskInformation TaskInformationHud
    /// </summary>
    /// 
    public void CheckTaskForTaskInfo()
    {
        // Only steps 3 and 4 change state here. Any other State leaves the machine where it is,
        // and there is no default branch.
        switch (_CMD_GR_TeachState.State)
        {

            case 3:
            case 4:
                if (_CMD_GR_TeachState.Isfinish == 0)
                {
                    GetFSM().ChangeState(EnforceGetTaskResult.Instance());
                }
                else
                {
                    GetFSM().ChangeState(NewUserTaskIdle.Instance());
                }
                break;

        }
    }

    void Update()
    {
      

        // Advances the current and global states once per frame.
        m_pStateMachine.SMUpdate();
    }

    public GameObject _cloneTaskRemind(Vector3 v3, Quaternion _Quaternion)
    {
        // Returns a new instance of the reminder sprite prefab. The caller keeps the reference and
        // can remove it later with GameDestroy.
        return (GameObject)Instantiate(_taskRemindSprite, v3,_Quaternion);
    }

    [HideInInspector]
    public GameObject _taentObj;
    [HideInInspector]
    public GameObject _taentObjText;

    public void _cloneTalent()
    {
        // Only the sprite is created here, at the origin, and any previous reference is
        // overwritten. _taentObjText is destroyed alongside it in DestroyTalentAndZhuanShu but is
        // not assigned in this method.
        _taentObj = (GameObject)Instantiate(_taskRemindSprite, new Vector3(0,0, 0), Quaternion.identity);
    }

    [HideInInspector]
    public GameObject _zhuanShuObj;
    [HideInInspector]
    public GameObject _zhuanShuObjText;

    public void _cloneZhuanShu()
    {
        // Works like _cloneTalent, but for the _zhuanShuObj slot; _zhuanShuObjText is not assigned
        // here either.
        _zhuanShuObj = (GameObject)Instantiate(_taskRemindSprite, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public GameObject _cloneTaskRemindText(Vector3 v3, Quaternion _Quaternion)
    {
        // Returns a new instance of the reminder text prefab at the given position and rotation.
        return (GameObject)Instantiate(_TaskRemindText,v3,_Quaternion);
    }

    /// <summary>
    /// 隐藏提醒文字 大小两种
    /// </summary>
    /// <param name="IsHide"></param>
    public void IsHideTaskRemindText(GameObject _taskTextObject, bool IsHide, string Text, Vector3 Position)
    {
        SimpleSprite _SimpleSprite = null;
        SpriteText _SpriteText = null;

        // The object needs a SimpleSprite on itself and a SpriteText on itself or a child. The
        // position is applied in both branches.
        _SimpleSprite = _taskTextObject.GetComponent<SimpleSprite>(); 
        _SpriteText = _taskTextObject.GetComponentInChildren<SpriteText>(); 
        _taskTextObject.transform.localPosition = Position;
        if (IsHide)
        {
            // When hiding, the sprite and text are hidden first and the text is then cleared to
            // empty.
            _SimpleSprite.Hide(IsHide);
            _SpriteText.Hide(IsHide);
            _SpriteText.Text = string.Empty;
            
        }
        else
        {
            // When showing, the text is set before the sprite and text are unhidden, and then the
            // one-second animation plays on the object.
            _SpriteText.Text = Text;
            _SimpleSprite.Hide(IsHide);
            _SpriteText.Hide(IsHide);
            GameTools.DoAnimation(_taskTextObject, 1.0f, 0);
        }
    }

    public void IsHideTaskRemindText(bool IsHide, string Text, Vector3 Position)
    {
        SimpleSprite _SimpleSprite = null;
        SpriteText _SpriteText = null;

        // Does the same work as the overload above, but always targets _taskRemindTextObject,
        // which must already hold an instance with the same components.
        _SimpleSprite = _taskRemindTextObject.GetComponent<SimpleSprite>();
        _SpriteText = _taskRemindTextObject.GetComponentInChildren<SpriteText>();
        _taskRemindTextObject.transform.localPosition = Position;
        if (IsHide)
        {
            _SimpleSprite.Hide(IsHide);
            _SpriteText.Hide(IsHide);
            _SpriteText.Text = string.Empty;
        }
        else
        {
            _SpriteText.Text = Text;
            _SimpleSprite.Hide(IsHide);
            _SpriteText.Hide(IsHide);
            GameTools.DoAnimation(_taskRemindTextObject, 1.0f, 0);

        }
    }
    #region
    public void GameDestroy(GameObject obj)
    {
        // Has the same body as GameDestroyText; both destroy the object that is passed in.
        Destroy(obj);
    }
    public void GameDestroyText(GameObject obj)
    {
        Destroy(obj);
    }
    #endregion


    public void cmdtoServer()
    {
        SendDataToServr = false;
        // The current teach state, including any State or Isfinish changes made just before the
        // call, is what gets serialized.
        byte[] dataBuffer = GameTools.StructToBytes(_CMD_GR_TeachState);//将class_data类数据转换为byte[]数据；
        SystemPackage sysPack;
        sysPack = new SystemPackage();
        sysPack.state = GameDatas.sGameState;
        sysPack.wMainCmdID = 230;
        sysPack.wSubCmdID = 26;
        // The size is the serialized length cast to ushort; a buffer larger than 65535 bytes would
        // wrap.
        sysPack.wDataSize = (ushort)dataBuffer.Length;
        sysPack.dataObj = dataBuffer;
        // The package is sent through MessageDispatcher with this entity's ID() as the sender; the
        // numeric arguments are passed as-is.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1001, 2000, this, sysPack, null);

    }

    /// <summary>
    /// 直接跳过任务为1000 任务
    /// </summary>
    public void cmdToServerForSkipTask()
    {
        // Both the local teach state and the global one are set to step 1000, finished, before
        // sending. After this, iniDataAndDelegate skips checkTask, and checkTask itself would fall
        // to its default and go idle.
        _CMD_GR_TeachState.State = (ushort)skipNumber;
        _CMD_GR_TeachState.Isfinish = 1;
        GameDatas.tServerUserData._CMD_GR_TeachState.State = (ushort)skipNumber;
        GameDatas.tServerUserData._CMD_GR_TeachState.Isfinish = 1;
        cmdtoServer();
                    
    }

    public StateMachine<NewUserTask> GetFSM()
    {
        return m_pStateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        // Telegrams are handled entirely by the state machine, and its result is returned
        // unchanged.
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void cloneTaskFinishPrefab()
    {
        // The finish effect is placed at z = -24, and any earlier reference in _TaskFinishObject
        // is overwritten.
        _TaskFinishObject = (GameObject)Instantiate(_TaskFinishPrefab, new Vector3(0, 0, -24), Quaternion.identity);
    }

    public void removeFinish()
    {
        // Expects cloneTaskFinishPrefab to have run first, so that _TaskFinishObject holds an
        // instance.
        Destroy(_TaskFinishObject.gameObject);
    }
    /// <summary>
    /// Start resets this flag to false after the tutorial check has run.
    /// </summary>
    public bool IsTanlentSucess;
}
