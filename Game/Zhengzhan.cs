/*
 * Runs the campaign screen of the main city. A state machine owned by this entity is ticked every
 * frame and receives its telegrams. Button listeners set panelType, backType or delegateType and
 * then call navigation methods. Those methods rebuild the bring-in and dismiss package
 * dictionaries before passing them to ViewNavigation. Server requests go either through
 * ClientToServer.m_instance.CmdToServer or as a SystemPackage handed to MessageDispatcher. The
 * Chibi section keeps one countdown in cmd_gr_ChibiTime: ChiBiTime decrements it each second,
 * OnApplicationPause subtracts the time spent paused, and chibiLogic picks labels and buttons from
 * its owner field.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public partial class Zhengzhan : BaseGameEntity
{
    /// <summary>
    /// Static, so the value is shared by every instance.
    /// </summary>
    [HideInInspector]
    public static WarType warType;
    [HideInInspector]
    public static BackType backType;

    /// <summary>
    /// HelporCloseListener's close case dismisses six of these managers at once.
    /// </summary>
    [SerializeField]
    public UIPanelManager _zhengzhan_bg_mgr,_zhengzhan_da_mgr,_zhengzhan_xiao_mgr,_jingong_gonglue_mgr,_zhengzhan_createduiwu_mgr,_zhengzhan_duiwuinfo_mgr,_zhengzhan_fbinfo_mgr;
    [SerializeField]
    public CreateDuWu createDuWu;
    [SerializeField]
    public UIRadioBtn zhengZhang;
    [SerializeField]
    public UIButton _closeZhengZhan;
    [SerializeField]
    public SimpleSprite _closeZzSs;
    [SerializeField]
    public UIButton _helpZhengZhan;
    [SerializeField]
    public SimpleSprite _helpZzSs;
    [SerializeField]
    public ViewPrimary _view_primary;

    /// <summary>
    /// delegateType is set to 0 by LookChiBi, to 1 by an expired countdown, and to 2 by the occupy
    /// and back listeners. A value of 2 stops ChiBiTime from re-requesting Chibi info. panelType
    /// selects case 2, 29 or 30 in Navigation and initNavigationArray.
    /// </summary>
    [HideInInspector]
    public int delegateType,panelType;

    private StateMachine<Zhengzhan> m_pStateMachine;

    public UIButton _JoinBattleButton;//加入远征赤壁
    public UIButton _JoinChiBiButton;//占领赤壁
    public UIButton _QuitBattleButton;//退出远征赤壁

    /// <summary>
    /// chibiLogic reads cbOwner from here. ChiBiTime and OnApplicationPause count dwTimeCount down
    /// in place.
    /// </summary>
    public CMD_GR_ChibiTime cmd_gr_ChibiTime;
    /// <summary>
    /// JoinChiBiButtonDelegate copies this into PublicBianLiang.fubenId, which FuBenNavigation then
    /// sends with request 15.
    /// </summary>
    public int chibiDataBaseIndex = 23;
    public UIButton _ChiBiBack;//赤壁之战返回
    public SpriteText _ChiBiText;//赤壁状态信息
    public SpriteText _ChiBiTimeText;//赤壁倒计时
    public SpriteText _ChiBiTimeInfo;//赤壁信息
    /// <summary>
    /// Used only while the owner is 0, to choose between the join and quit buttons. chibiLogic
    /// resets it to false once Chibi has an owner.
    /// </summary>
    public bool IsJoinSucess = false;//加入成功状态-》加入赤壁的状态

    /// <summary>
    /// Cached from the shared dialogue panel by payJingLi and payJJcount. Each call overwrites
    /// them.
    /// </summary>
    private UIButton _button;
    private SpriteText _text;

    void Start()
    {
        //创建并配置角色状态机
        //创建状态机,同时将征战设置为拥有者
        m_pStateMachine = new StateMachine<Zhengzhan>(this);
        //将征战的角色类型设置为征战
        SetID(230);
        //设置全局状态
        m_pStateMachine.SetGlobalStateState(ZhengZhan_Global.Instance());
        //先进入跳转状态：第一帧把War场景加载进主城（ToWar），再回到Idle。
        //战斗管理器要在任何战斗数据流(100)到来之前就在，战斗从征战、邮件、竞技场、世界地图都会发起
        m_pStateMachine.SetCurrentState(ZhengZhan_TiaoZhuan.Instance());

        //将征战添加到实体的管理类中
        EntityManager.Instance().RegisterEntity(this);

        // Data values 1, 3 and 2 are the keys HelporCloseListener switches on: 3 closes the screen
        // and 2 steps back. The radio value 1 is not read by the code shown.
        zhengZhang.SetValueChangedDelegate(ZhengZhanRadioListener);
        zhengZhang.Data = 1;
        _closeZhengZhan.SetValueChangedDelegate(HelporCloseListener);
        _closeZhengZhan.Data = 3;
        _helpZhengZhan.SetValueChangedDelegate(HelporCloseListener);
        _helpZhengZhan.Data = 2;


        _ChiBiBack.SetValueChangedDelegate(ChiBiBackListener);

        //加入远征赤壁
        _JoinBattleButton.SetValueChangedDelegate(JoinBattleButtonDelegate);
        _JoinChiBiButton.SetValueChangedDelegate(JoinChiBiButtonDelegate);
        _QuitBattleButton.SetValueChangedDelegate(QuitBattleButtonDelegate);
    }

    /// <summary>
    /// The state machine is ticked before the help sprite visibility is refreshed. A backType
    /// change made during a state update therefore shows in the same frame.
    /// </summary>
    void Update()
    {
        //更新状态机中的内容
        m_pStateMachine.SMUpdate();
        if (backType == BackType.Back_default)
        {
            _helpZzSs.gameObject.active = false;
        }
        else
        {
            _helpZzSs.gameObject.active = true;
        }

    }

    /// <summary>
    /// 获得状态机的引用方法,测试用 
    /// 客户端发送消息的时候里面所有类应该调用解析服务端发送的数据包方法
    /// </summary>
    public StateMachine<Zhengzhan> GetFSM()
    {
        // Exposes the instance created in Start, so this is null if called before Start.
        return m_pStateMachine;
    }

    /// <summary>
    /// 消息处理方法
    /// </summary>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {
        // The telegram is not inspected here; the result is whatever the state machine returns.
        return m_pStateMachine.HandleMessage(telegram);
    }


    /// <summary>
    /// 跳转到副本
    /// </summary>
    public void ToWar()
    {
        //跳转到War场景
        Application.LoadLevelAdditive("War");
    }

    /// <summary>
    /// 征战大广播按钮(目前设计前端)监听
    /// </summary>
    /// <param name="obj"></param>
    public void ZhengZhanRadioListener(IUIObject obj)
    {
        // The radio fires on both select and deselect; only the selected case navigates.
        UIRadioBtn mButton = (UIRadioBtn)obj;
        if (mButton.Value == true)
        {
            Debug.LogWarning("点击了征战按钮");
            // Clearing both ids and resetting backType hides the help sprite on the next Update.
            // panelType 2 then makes Navigation request sub-code 14, dismiss package 1, and bring
            // in 57 and 58.
            PublicBianLiang.fubenId = 0;//设置副本Id为0
            PublicBianLiang.xiaoguankaId = 0;//设置小关卡Id为0
            backType = BackType.Back_default; ;
            panelType = 2;
            this.Navigation();
        }
    }


    /// <summary>
    /// 帮助与征战面板关闭监听
    /// </summary>
    /// <param name="obj"></param>
    public void HelporCloseListener(IUIObject obj)
    {
        UIButton mButton = (UIButton)obj;
        // Unboxing requires Data to hold an int, as Start assigns. Any other boxed type throws
        // InvalidCastException.
        int m_key = (int)mButton.Data;
        switch (m_key)
        {
            case 3://征战离开按钮,结束所有征战,返回主城页面
                GameTools.DoAnimation(_closeZzSs.gameObject, Vector3.zero, new Vector3(1, 1, 1), 0.5f, 0);//离开请缩放
                // Any team being built is cancelled before the panels close.
                createDuWu.Cancel();
                //显示主城一级button,隐藏次级button
                if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
                {
                    _view_primary.bringAll();
                }
                _zhengzhan_bg_mgr.Dismiss();
                _zhengzhan_da_mgr.Dismiss();
                _zhengzhan_xiao_mgr.Dismiss();
                _zhengzhan_createduiwu_mgr.Dismiss();
                _zhengzhan_duiwuinfo_mgr.Dismiss();
                _zhengzhan_fbinfo_mgr.Dismiss();
                break;
            // The help button acts as a back button. Example from a stage (Back_GK): the first
            // press sets Back_FB and navigates to panelType 30 with the current fubenId. The
            // second press sets Back_default and navigates to 29. After that, presses do nothing
            // and Update hides the sprite.
            case 2:
                switch (backType)
                {
                    case BackType.Back_FB:
                        GameTools.DoAnimation(_helpZzSs.gameObject, Vector3.zero, new Vector3(1, 1, 1), 0.5f, 0);//离开请缩放
                        backType = BackType.Back_default;
                        panelType = 29;
                        this.Navigation();
                        break;
                    case BackType.Back_GK:
                        GameTools.DoAnimation(_helpZzSs.gameObject, Vector3.zero, new Vector3(1, 1, 1), 0.5f, 0);//离开请缩放
                        backType = BackType.Back_FB;
                        createDuWu.Cancel();
                        panelType = 30;
                        this.Navigation();
                        break;
                    case BackType.Back_default:
                        break;
                }
                break;
        }
    }



    /// <summary>
    /// 视图跳转过程中格式化切割数组
    /// </summary>
    public void Navigation()
    {
        // This must run first, because the ViewNavigation calls below read the dictionaries it
        // rebuilds. With a panelType other than 2, 29 or 30, no request is sent and the last
        // assigned packages are reused.
        initNavigationArray();
        switch (panelType)
        {
            case 2:
                //发送征战副本信息请求
                ClientToServer.m_instance.CmdToServer(ID(), 14);
                break;
            case 29:
                //发送征战副本信息请求
                ClientToServer.m_instance.CmdToServer(ID(), 14);
                openScreenLock();
                break;
            case 30:
                //发送征战副本信息请求
                ClientToServer.m_instance.CmdToServer(ID(), 15, PublicBianLiang.fubenId);
                openScreenLock();
                break;
        }

        // Old panels are dismissed before the new ones are brought in.
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_Dissmiss, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BringIn, _BringIn);
    }



    public void initNavigationArray()
    {
        switch (panelType)
        {
            case 2:
                // Each package array sits under key 0. The back arrays are set equal to the
                // forward ones in every case.
                BringInPkg = new int[2] { 57,58 };
                DissMissPkg = new int[1] { 1 };
                BringInBackPgk = new int[2] { 57, 58 };
                DissMissBackPgk = new int[1] { 1 };
                break;
            case 29:
                BringInPkg = new int[1] { 58 };
                DissMissPkg = new int[1] { 59 };
                BringInBackPgk = new int[1] { 58 };
                DissMissBackPgk = new int[1] { 59 };
                break;
            case 30:
                BringInPkg = new int[1] { 59 };
                DissMissPkg = new int[2] { 61, 64 };
                BringInBackPgk = new int[1] { 59 };
                DissMissBackPgk = new int[2] { 61, 64 };
                break;
        }
        // New dictionaries are created on each call, because Add on an existing key 0 would throw.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }

    /// <summary>
    /// 测试与服务器交互的方法,以后统一在这个地方写与服务器交互的代码
    /// </summary>
    /// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        // All three known sub-codes send an empty payload. Any other sub-code leaves m_data null,
        // and m_data.Length below then throws NullReferenceException.
        byte[] m_data = null;
        switch (m_wSubCode)
        {
            case 10://请求赤壁信息
                m_data = new byte[0];
                break;
            case 11://加入远征赤壁
                m_data = new byte[0];
                break;
            case 12://退出远征赤壁
                m_data = new byte[0];
                break;
        }
        SystemPackage tPackage = new SystemPackage();
        //发送状态机的状态
        tPackage.state = GameDatas.sGameState;
        //发送当前组件的类型
        tPackage.wMainCmdID = (ushort)ID();
        //发送请求方法类型
        tPackage.wSubCmdID = (ushort)m_wSubCode;
        //发送数据大小类型
        tPackage.wDataSize = (ushort)m_data.Length;
        //发送数据
        tPackage.dataObj = m_data;

        //调用发送服务器数据的方法
        MessageDispatcher.Instance().DispatchMessage(0f, this.ID(), 1001, 2000, this, tPackage, null);
    }

    /// <summary>
    /// 征战赤壁词条刷新
    /// </summary>
    public void ViewUpdateChiBi()
    {
        // The first tick fires after one second, so chibiLogic updates the labels straight away.
        // Calling this again without cancelling adds a second repeat.
        this.InvokeRepeating("ChiBiTime", 1f, 1f);
        chibiLogic();
    }

    /// <summary>
    /// 从副本过程中过来
    /// </summary>
    public void ViewUpdateChiBiSave()
    {
        // Cancelling first keeps a single repeat alive. Two repeats would take two seconds off
        // dwTimeCount each second.
        this.CancelInvoke("ChiBiTime");
        this.InvokeRepeating("ChiBiTime", 1f, 1f);
        chibiLogic();
    }

    /// <summary>
    /// 加入赤壁按钮
    /// </summary>
    /// <param name="obj"></param>
    public void JoinBattleButtonDelegate(IUIObject obj)
    {
        //加入远征赤壁
        CmdToServer(11);
    }
    /// <summary>
    /// 占领赤壁按钮
    /// </summary>
    /// <param name="obj"></param>
    public void JoinChiBiButtonDelegate(IUIObject obj)
    {
        //停止发送请求赤壁信息的协议
        delegateType = 2;
        
        Debug.Log("chibiDataBaseIndex  "+chibiDataBaseIndex);
        // FuBenNavigation reads fubenId, so it has to be set first.
        PublicBianLiang.fubenId = chibiDataBaseIndex;
        this.FuBenNavigation();
    }
    /// <summary>
    /// 退出赤壁按钮
    /// </summary>
    /// <param name="obj"></param>
    public void QuitBattleButtonDelegate(IUIObject obj)
    {
        //退出赤壁按钮
        CmdToServer(12);
    }
    /// <summary>
    /// 查看赤壁信息
    /// </summary>
    public void LookChiBi()
    {
        // Resets delegateType, so a later countdown expiry may re-request again.
        delegateType = 0;
        CmdToServer(10);
    }
    /// <summary>
    /// 赤壁返回监听
    /// </summary>
    public void ChiBiNavigationBack()
    {
        // Only the dismiss dictionary is replaced, so this call closes package 70 and brings
        // nothing in.
        DissMissPkg = new int[1] { 70 };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_Dissmiss, _DissMiss);
    }
    /// <summary>
    /// 赤壁逻辑
    /// </summary>
    public void chibiLogic()
    {
        // cbOwner is compared with the country of the player's current city. That country is read
        // from DT_ThWldInf, and the loop keeps the last matching row. If no row matches,
        // countryTag stays 0.
        byte cbOwner=cmd_gr_ChibiTime.cbOwner;
        int cityTag = GameDatas.tServerUserData.c_gr_l.cbCityNumber;//当前城市的标签
        int countryTag = 0;
        SqliteTransaction tPageDataTrans = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader datareader = ClientSqllite.db.ExecuteQuery("SELECT CountryID FROM DT_ThWldInf WHERE ID = '" + cityTag + "'");
        tPageDataTrans.Commit(); 
        while (datareader.Read())
        {
            countryTag = datareader.GetInt32(datareader.GetOrdinal("CountryID"));
        }

        //赤壁信息
        if (cbOwner == 0)
        {
            _ChiBiText.Text = "[#9a5624]自古以来兵家必争之地,诸多宝藏埋藏于此,决战吧!英雄们!";
            if (IsJoinSucess == true)
            {
                _JoinBattleButton.gameObject.SetActiveRecursively(false);
                _QuitBattleButton.gameObject.SetActiveRecursively(true); 
                _ChiBiTimeInfo.Text = "[#9a5624]退出赤壁倒计时";
            }
            else
            {
                _JoinBattleButton.gameObject.SetActiveRecursively(true);
                _QuitBattleButton.gameObject.SetActiveRecursively(false); 
                _ChiBiTimeInfo.Text = "[#9a5624]加入赤壁倒计时";
            }
            _JoinChiBiButton.gameObject.SetActiveRecursively(false);
        }
        else//有所归属
        {
                // Once Chibi is owned, the join state is cleared, so a later unowned round starts
                // at the join button.
                IsJoinSucess = false;
                //自己占领
                if (cbOwner == countryTag)
                { 
                    _ChiBiText.Text = "[#9a5624]自古以来兵家必争之地,诸多宝藏埋藏于此,决战吧!英雄们!";
                    _ChiBiTimeInfo.Text = "[#9a5624]赤壁副本关闭时间";
                    _JoinBattleButton.gameObject.SetActiveRecursively(false);
                    _JoinChiBiButton.gameObject.SetActiveRecursively(true);
                    _QuitBattleButton.gameObject.SetActiveRecursively(false);
                }
                else//别人占领
                {
                    // An owner value without a case here leaves _ChiBiText as it was.
                    switch (cbOwner)
                    {
                        case 0:
                            _ChiBiText.Text = "[#9a5624]当前无人占领!";
                            Debug.Log("无人占领&&&&&&&&&&&&&&&&&");
                            break;
                        case 1:
                            _ChiBiText.Text = "[#9a5624]当前属于魏国!";
                            Debug.Log("魏国");
                            break;
                        case 2:
                            _ChiBiText.Text = "[#9a5624]当前属于蜀国!";
                            Debug.Log("蜀国");
                            break;
                        case 3:
                            _ChiBiText.Text = "[#9a5624]当前属于吴国!";
                            Debug.Log("吴国");
                            break;
                    }
                    
                    _ChiBiTimeInfo.Text = "[#9a5624]下次赤壁之战倒计时";

                    // Players of other countries get no action until the next round.
                    _JoinBattleButton.gameObject.SetActiveRecursively(false);
                    _JoinChiBiButton.gameObject.SetActiveRecursively(false);
                    _QuitBattleButton.gameObject.SetActiveRecursively(false);
                }
        }
    }
    /// <summary>
    /// 赤壁倒计时  
    /// </summary>
    public void ChiBiTime()
    { 
        //判断服务器状态
        int state= SessionPool.GetClientState(GameDatas.sGameState);
        // Ticks are skipped entirely unless the client state is 4, so the countdown pauses rather
        // than catching up.
        if (state == 4)
        {  
                // This is a post-decrement, so _timeCount is the value before this tick. The label
                // therefore shows 0 before the expiry branch runs. Expiry needs the value read as
                // int to be negative.
                int _timeCount = (int)cmd_gr_ChibiTime.dwTimeCount--;//倒计时
                //字符串时间转换
                if (_timeCount < 0)
                {
                    _ChiBiTimeText.Text = "[#0277d2]" + "00" + ":" + "00" + ":" + "00";
                    // On expiry, request 10 is sent and delegateType becomes 1, unless a listener
                    // set 2. Either way the repeat stops, and only ViewUpdateChiBi or
                    // ViewUpdateChiBiSave restarts it.
                    if (delegateType != 2)//如果当前不是刷新赤壁信息
                    {
                        delegateType = 1;
                        CmdToServer(10);
                    }
                    this.CancelInvoke("ChiBiTime"); 
                }
                else
                {
                    //时间格式转换:100秒转换成01:20
                    _ChiBiTimeText.Text = "[#0277d2]" + TimeTest.SecondsTime(_timeCount); 
                }   
        }
    }
    /// <summary>
    /// 征战赤壁词条返回监听
    /// </summary>
    /// <param name="obj"></param>
    public void ChiBiBackListener(IUIObject obj)
    {
        // Setting 2 first stops a countdown expiring during the back transition from sending
        // request 10.
        delegateType = 2;
        ChiBiNavigationBack();
    }
    /// <summary>
    /// 副本面板导航
    /// </summary>
    public void FuBenNavigation()
    { 
        // Only the forward dictionaries are rebuilt. The back dictionaries keep whatever
        // Navigation last stored.
        initFuBenNavigationArray();
        Debug.Log("PublicBianLiang.fubenId " + PublicBianLiang.fubenId);
        //发送征战副本信息请求
        ClientToServer.m_instance.CmdToServer(ID(), 15, PublicBianLiang.fubenId);
        openScreenLock();
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_Dissmiss, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BringIn, _BringIn);
    }

    public void initFuBenNavigationArray()
    {
        BringInPkg = new int[2] { 59,57 };//JunYing_GongLue_Bg, ZhengZhan_ZhenZhenBG 
        DissMissPkg = new int[3] { 30,70,31 };//ZhengZhanxiao, JSK_KaiFang,LiZhanBack
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
    }

    /// <summary>
    /// pauseTime stays at DateTime.MinValue until the first pause, so a resume with no earlier
    /// pause is ignored.
    /// </summary>
    private System.DateTime pauseTime;
    private System.DateTime resumeTime;
    /// <summary>
    /// 游戏暂停离开
    /// </summary>
    /// <param name="puase"></param>
    void OnApplicationPause(bool puase)
    {
        if (puase)
        {
            pauseTime = System.DateTime.Now;  
        }
        else if (pauseTime != System.DateTime.MinValue)
        {
            resumeTime = System.DateTime.Now;

            System.TimeSpan timespan = resumeTime - pauseTime;
            // The value is whole seconds despite the name. Example: 90.6 s away rounds to 91. A
            // countdown of 60 is clamped to 0 instead of going below zero, while a countdown of
            // 200 becomes 109.
            int milliseconds= Mathf.RoundToInt ((float)timespan.TotalSeconds);
            if (milliseconds >= cmd_gr_ChibiTime.dwTimeCount)
            { 
                cmd_gr_ChibiTime.dwTimeCount = 0; 
            } 
            else
            {
                cmd_gr_ChibiTime.dwTimeCount -= (uint)milliseconds;
            }
        }
    }

    //购买精力点击
    public void payJingLi()
    {
        // The shared dialogue panel needs at least four transitions. Transitions 0, 2 and 3 get z
        // set to -300, and transition 2 takes transition 3's x and y values.
        UIPanel panel = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael").GetComponent<UIPanel>();
        panel.Transitions.list[0].animParams[0].vec2 = new Vector3(0, 0, -300);
        Vector3 vec2 = panel.Transitions.list[3].animParams[0].vec2;
        Vector3 vec = panel.Transitions.list[3].animParams[0].vec;
        panel.Transitions.list[3].animParams[0].vec = new Vector3(vec.x, vec.y, -300);
        panel.Transitions.list[3].animParams[0].vec2 = new Vector3(vec2.x, vec2.y,-300);
        panel.Transitions.list[2].animParams[0].vec = new Vector3(vec.x, vec.y, -300);
        panel.Transitions.list[2].animParams[0].vec2 =  new Vector3(vec2.x, vec2.y,-300);


        GameObject jsk = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_EnterButton");
        _button = jsk.GetComponent<UIButton>();
        
        // The panel's enter button is shared, so it is rebound on each open to the energy
        // purchase.
        _button.SetValueChangedDelegate(_payJingliDelegate); 


        GameObject jskk = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_DiaText");
        _text = jskk.GetComponent<SpriteText>();
        // The price comes from CleanCd.getNum(16), the same key _payJingliDelegate checks against
        // gold.
        _text.Text = "[#9a5624]购买(50)精力," + "花费" + CleanCd.getNum(16) + "金币,确认购买码?";
        BringInPkg = new int[1] { 55 };//DlgConfirm
        DissMissPkg = new int[1] { 60 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        // Unlike Navigation, the dialogue (55) is brought in before package 60 is dismissed.
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BringIn, _BringIn);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_Dissmiss, _DissMiss);
    }

    public void _payJingliDelegate(IUIObject obj)
    {
        // Gold is compared with the price shown in the dialogue. When gold is short, an error
        // dialogue appears and nothing is sent.
        int golds = (int)GameDatas.tServerUserData.c_gr_l.dwGolds; 
        if (golds < CleanCd.getNum(16))
        {
            dialogue((int)ResDialogue.RES_DIALOGUE_ZZ, "金币不足,请充值");
            return;
        }
        // The request has an empty payload with main command 230, the ID set in Start, and
        // sub-code 36. It is dispatched after a 1e-05 second delay.
        var pData = new byte[0];
        SystemPackage tPackage = new SystemPackage();
        //发送状态机的状态
        tPackage.state = GameDatas.sGameState;
        //发送当前组件的类型
        tPackage.wMainCmdID = 230;
        //发送请求方法类型
        tPackage.wSubCmdID = 36;
        //发送数据大小类型
        tPackage.wDataSize = (ushort)pData.Length;
        //发送数据
        tPackage.dataObj = pData;

        //调用发送服务器数据的方法
        MessageDispatcher.Instance().DispatchMessage(1e-05f,
            ID(), 1001, 2000, this,
            tPackage, null);
    }

    //购买竞技场点击
    public void payJJcount()
    {
        // Arena purchases reuse the energy dialogue with price key 18 and payJJCountDele. Only
        // package 55 is brought in, and nothing is dismissed.
        UIPanel panel = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael").GetComponent<UIPanel>();
        panel.Transitions.list[0].animParams[0].vec2 = new Vector3(0, 0, -300);
        Vector3 vec2 = panel.Transitions.list[3].animParams[0].vec2;
        Vector3 vec = panel.Transitions.list[3].animParams[0].vec;
        panel.Transitions.list[3].animParams[0].vec = new Vector3(vec.x, vec.y, -300);
        panel.Transitions.list[3].animParams[0].vec2 = new Vector3(vec2.x, vec2.y, -300);
        panel.Transitions.list[2].animParams[0].vec = new Vector3(vec.x, vec.y, -300);
        panel.Transitions.list[2].animParams[0].vec2 = new Vector3(vec2.x, vec2.y, -300);


        GameObject jsk = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_EnterButton");
        _button = jsk.GetComponent<UIButton>();
        _button.SetValueChangedDelegate(payJJCountDele);


        GameObject jskk = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_DiaText");
        _text = jskk.GetComponent<SpriteText>();
        Debug.Log(_text.name+" $$$$$$$$$$$$$");
        _text.Text = "[#9a5624]购买竞技场次数(10次)," + "花费" + CleanCd.getNum(18) + "金币,确认购买码?";
        BringInPkg = new int[1] { 55 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BringIn, _BringIn);
    }

    public void payJJCountDele(IUIObject obj)
    {
        // Arena purchases use the same gold check as _payJingliDelegate, with price key 18 and
        // sub-code 37.
        int golds = (int)GameDatas.tServerUserData.c_gr_l.dwGolds;
        if (golds < CleanCd.getNum(18))
        {
            dialogue((int)ResDialogue.RES_DIALOGUE_ZZ, "金币不足,请充值");
            return;
        }
        var pData = new byte[0];
        SystemPackage tPackage = new SystemPackage();
        //发送状态机的状态
        tPackage.state = GameDatas.sGameState;
        //发送当前组件的类型
        tPackage.wMainCmdID = 230;
        //发送请求方法类型
        tPackage.wSubCmdID = 37;
        //发送数据大小类型
        tPackage.wDataSize = (ushort)pData.Length;
        //发送数据
        tPackage.dataObj = pData;

        //调用发送服务器数据的方法
        MessageDispatcher.Instance().DispatchMessage(1e-05f,
            ID(), 1001, 2000, this,
            tPackage, null);
    }

}
