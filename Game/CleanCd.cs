/*
 * Lets the player pay gold to skip a cooldown and keeps the client's copy of the cooldown times in
 * step with the server. A button handler reads the matching cooldown seconds from
 * GameDatas.tServerUserData and prices them with a rate read from the DT_UseGold table. It then
 * fills the confirm text and brings in the confirm panel. Confirming stores the type in cleanType
 * and moves the entity's state machine to CleanCd_Send, which calls CmdToServer once the session
 * is in play state. Server replies reach HandleMessage as telegrams and are handled by
 * CleanCd_Global, which zeroes the cleared cooldown, refreshes views and releases the screen lock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Entity that owns the cooldown buttons, their texts and a state machine. cleanType and costGolds
/// are shared between the click handlers, CmdToServer and the reply handling, so they hold whatever
/// the last click wrote.
/// </summary>
public class CleanCd : BaseGameEntity
{
    /// <summary>
    /// Set to false whenever the revenue button is priced, and set to true by CleanCd_Global only
    /// after the server confirms a revenue clear. It therefore reflects whether the last priced
    /// revenue clear was confirmed.
    /// </summary>
    public static Boolean IsClearnRevenueCdSucess = false;
   
    public UIButton _ShowDiaEnterButton;       // 显示钻石个数的 button
    public SpriteText _ShowDiaText;            // 显示钻石个数的 text     
    /// <summary>
    /// Holds the UIDefine.ClearCdType value copied from the clicked button's Data, or -1 when gold
    /// was short. CmdToServer sends it as dwType, so it must be set before the state changes to
    /// CleanCd_Send.
    /// </summary>
    [HideInInspector]
    public int cleanType = 0;                  // 点击的是那个建筑物的cd时间

    public UIButton _trainingClear_btn;        // 修炼状态
    public UIButton _revenueClear_btn;         // 征税狀態

    public SpriteText _warCdText;              // 军事状态确认坚持
    public UIButton _warClear_btn;             // 军事状态
    /// <summary>
    /// initDelegate sets this to -1 and ClearWar sets it to 101. CleanCd_Global swaps the war info
    /// view for the direct panel only when it equals exactly 101.
    /// </summary>
    public static int WarCleanCd;              // 军事状态透传 -1不透传界面 大于0是透传军事状态

    // 计算得出的金额 amount
    public int costGolds = 0;

    /// <summary>
    /// Created in Start. Every state change and every telegram in this file goes through it, so
    /// HandleMessage and GetFSM rely on Start having run.
    /// </summary>
    private StateMachine<CleanCd> m_pStateMachine;

    /// <summary>
    /// Order matters here. The state machine must exist before its states are set. SetID fixes the
    /// ID that CmdToServer later sends as the main command. The entity is registered with
    /// EntityManager only after that ID is set. The global state handles server replies whatever
    /// the current state is, and the current state starts as idle.
    /// </summary>
    void Start()
    {
        // init Enity info
        m_pStateMachine = new StateMachine<CleanCd>(this);
        SetID((int)Server_Client_BinkData.NetSendPkg.Send_CleanCdToServer);

        m_pStateMachine.SetGlobalStateState(CleanCd_Global.Instance());
        m_pStateMachine.SetCurrentState(CleanCd_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);
        initDelegate();
    }

    void Update()
    {
        // Advances the state machine every frame. This is what gives CleanCd_Send the chance to
        // run its Execute and send the request.
        m_pStateMachine.SMUpdate();
    }

    /// <summary>
    /// 初始化 delegate事件 一定要把cleancdType赋值
    /// </summary>
    /// 
    public void initDelegate()
    {
        // Resets the war marker, so a later war clear only takes the 101 path after ClearWar has
        // run again.
        WarCleanCd = -1;
        //收获按钮事件
        _revenueClear_btn.SetValueChangedDelegate(cleanCdDelegate);
        // Data carries the cooldown type into cleanCdDelegate, which copies it to cleanType. The
        // revenue and training buttons share that handler and differ only by this value.
        _revenueClear_btn.Data = (int)UIDefine.ClearCdType.Cdtype_Revenue;        
        // 生产区按钮
        _trainingClear_btn.SetValueChangedDelegate(cleanCdDelegate);
        _trainingClear_btn.Data = (int)UIDefine.ClearCdType.Cdtype_TrainingGoodIron;
        // 军事区按钮
        _warClear_btn.SetValueChangedDelegate(ClearWar);
        // 显示军事区的CD时间        
        _warClear_btn.Data = (int)UIDefine.ClearCdType.Cdtype_War;
    }

    /// <summary>
    /// 更新军事界面钱的消耗
    /// </summary>
    /// 
    public void UpdateWarView()
    {
        // 1分钟
        int cleanBase = 60;
        int cdTime = 0;
        // 军事区冷却时间        
        cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwWarTime;
        // The price is one gold per started minute, plus one. For example, 150 seconds gives 150 /
        // 60 + 1 = 3, and 0 seconds still costs 1.
        costGolds = cdTime / cleanBase+1;
        _warCdText.Text = "[#9a5624]是否花费" + costGolds + "金币清除CD时间";
        //  消耗成功与否的判定按钮类型需要颜色转变 如果金币不足        
        int heavWealth = (int)GameDatas.tServerUserData.c_gr_l.dwGolds;
        // When gold is short, only the prompt text changes. _warClear_btn.Data is left as it is.
        if (heavWealth < costGolds)
        {
            _warCdText.Text = "[#9a5624]金币不足,当前金币为" + heavWealth + ",本次需花费" + costGolds + "金币,是否充值?";
        }
    }
    /// ///////////////////////// 军事区界面//////////////////////////
    // 清除军事时间点击判定
    public void ClearWar(IUIObject obj)
    {
        // Marks this clear as coming from the war screen. On success, CleanCd_Global checks for
        // this value to bring in UNavInDiamDirect and dismiss UIExtend_WarInfo.
        WarCleanCd = 101;
        UIButton currentButton = (UIButton)obj;
        cleanType = (int)currentButton.Data;
        // -1 means there is not enough gold. In that case nothing is sent, and the same back
        // navigation as in EnterClearCdDelegate is shown instead.
        if (cleanType == -1)
        {
            initBackNaviGationArray();
			UpdataeGameAudio(MUSIC.MUSIC_CLICKBTN_COMMON);			
        }
        else
        {
            UpdataeGameAudio(MUSIC.MUSIC_EnterBtnComm);
            // The request is not sent here. CleanCd_Send sends it on its next Execute, using the
            // cleanType just set.
            GetFSM().ChangeState(CleanCd_Send.Instance());
        }
    }

    /// ///////////////////////// 清除CD钱界面 统一变灰否则界面重叠错误//////////////////////////
    // 清除时间CD navigation 进入画面 此时为只能点击发送消息到server端 进入message 
    public void initNavigationArray()
    {
        // Only fills _BringIn with the clean-cd panel. Callers must pass _BringIn to
        // ViewNavigation themselves, as cleanCdDelegate does.
        BringInPkg = new int[] { (int)UIDefine.UIDiamPanleType.UNavInCleanCd };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
    }

    /// 清除时间CD navigation 进入画面  结算或者不可点击发送消息到server端 返回进入界面
    public void initBackNaviGationArray()
    {
        BringInPkg = new int[] { 88 };
        // Lists the clean-cd panel together with the menu, game, pre-game and button groups to
        // dismiss. BringInPkg is then brought in after them.
        DissMissPkg = new int[]{
                (int)UIDefine.UIPackageID.UIPackageID_Menu,
                (int)UIDefine.UIDiamPanleType.UNavInCleanCd,//  显示资源钱的面板
                (int)UIDefine.UIMainClassify.UICalssify_Game,
                (int)UIDefine.UIMainClassify.UICalssify_PreGame,
                (int)UIDefine.UICurrentPackageID.UICurrentPackageID_GameMian,
                (int)UIDefine.UIPackageID.UIPackageID_BuildingOperating,
                (int)UIDefine.UIButtonClassify.UIButtonClassify_Minsion,
                (int)UIDefine.UIButtonClassify.UIButtonClassify_Game,
                (int)UIDefine.UIButtonClassify.UIButtonClassify_Menu,
                (int)UIDefine.UIButtonClassify.UIButtonClassify_Gold,            
            };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        // Dismiss is dispatched before bring-in, using freshly built dictionaries, so nothing is
        // left over from an earlier navigation.
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN, _BringIn);
    }

    // 根据id读取cost 获取强行解锁需要消耗的钻石
    public static int getNum(int id)
    {        
        // The loop keeps the Num of the last matching row. If no row has this Id, the method
        // returns 0.
        SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("select Num from DT_UseGold where Id = '" + id + "'");
        int num = 0;
        while (dr.Read())
        {
            num = dr.GetInt32(dr.GetOrdinal("Num"));
        }
        return num;
    }


    // 清除时间CD 5个部分区域
    public void cleanCdDelegate(IUIObject obj)
    {
        // 播放按钮音效
        UpdataeGameAudio(MUSIC.MUSIC_CLICKBTN_COMMON);
        // 金钱清除区域       
        
        UIButton currentButton = (UIButton)obj;
        // The type is stored both in cleanType and on the confirm button below, so
        // EnterClearCdDelegate can read it back from the button.
        cleanType = (int)currentButton.Data;

        Debug.Log("cleaType  " + cleanType);
        // 判定清除的区域
        costGolds = 0;
        // The confirm button is rewired on every click. It carries cleanType unless the gold check
        // below replaces its Data with -1.
        _ShowDiaEnterButton.SetValueChangedDelegate(EnterClearCdDelegate);
        _ShowDiaEnterButton.Data = cleanType;
        // The default rate is 60 seconds per gold. Each case overwrites it with getNum(id) * 60,
        // so getNum gives the minutes cleared per gold. A type that matches no case keeps 60 with
        // cdTime 0, which gives a price of 1.
        int cleanCost = 60;
        int cdTime = 0;
        switch (cleanType)
        {
            // 1 建造区
            case (int)UIDefine.ClearCdType.Cdtype_Gold:                
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time;                
                // Building slots 1 to 4 all read DT_UseGold row 1. War reads row 2, item upgrade
                // row 3, training row 4 and revenue row 5.
                cleanCost = getNum(1);
                cleanCost = cleanCost * 60;
                break;
            // 2 研究区
            case (int)UIDefine.ClearCdType.Cdtype_Food:
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time;                
                cleanCost = getNum(1);
                cleanCost = cleanCost * 60;
                break;
            // 3 生产区
            case (int)UIDefine.ClearCdType.Cdtype_GoodIron:
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time;
                cleanCost = getNum(1);
                cleanCost = cleanCost* 60;
                break;
            // 4 征服区
            case (int)UIDefine.ClearCdType.Cdtype_StoneCopper:
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time;
                cleanCost = getNum(1);
                cleanCost = cleanCost * 60;
                break;
            // 5 军事区
            case (int)UIDefine.ClearCdType.Cdtype_War:
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwWarTime;                
                cleanCost = getNum(2);
                cleanCost = cleanCost * 60;
                break;   
            // 6 收获区
            case (int)UIDefine.ClearCdType.Cdtype_Revenue:
                // Cleared before the request, so the flag only turns true on a confirmed revenue
                // clear.
                IsClearnRevenueCdSucess = false;                
                cleanCost = getNum(5);
                cleanCost = cleanCost * 60;
                Debug.Log(GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond + " " + GameDatas.tServerUserData.c_gr_cd.dwRevenueTime);
                // 取得cd时间d  取值相加
                if (GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond == 0)
                {
                    // The revenue save cooldown is used when it is non-zero; otherwise
                    // dwRevenueTime is used. If both are zero, the method returns without showing
                    // the panel and costGolds stays 0.
                    if (GameDatas.tServerUserData.c_gr_cd.dwRevenueTime == 0)
                        return;
                    else
                        cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwRevenueTime;
                }
                else
                {
                    cdTime = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond;
                }
                break;
            // 7 修炼区
            case (int)UIDefine.ClearCdType.Cdtype_TrainingGoodIron:                
                cleanCost = getNum(4);
                cleanCost = cleanCost * 60;
                Debug.LogWarning("dwChangeFullSecond " + GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond);
                // dwChangeFullSecond is used only when it is positive and not uint.MaxValue.
                // Otherwise dwTraningTime is used, and a zero there ends the method without
                // showing the panel.
                if (GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond > 0 && GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond != uint.MaxValue)
                    cdTime = (int)GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond;                
                else
                {
                    if (GameDatas.tServerUserData.c_gr_cd.dwTraningTime == 0)
                        return;
                    cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwTraningTime;
                }                
                break;
            // 8 升级区
            case (int)UIDefine.ClearCdType.Cdtype_QiuckBuild:
                // One second is added before pricing, so an exact multiple of the rate costs one
                // extra gold. With 120 seconds per gold, 239 + 1 = 240 gives 240 / 120 + 1 = 3,
                // where 239 alone would give 2.
                cdTime = (int)GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime + 1;                
                cleanCost = getNum(3);
                cleanCost = cleanCost * 60;
                break;
            default:
                break;
        }
        // Integer division rounds down and the +1 pays for the partial block. For example, 300
        // seconds at 120 seconds per gold gives 300 / 120 + 1 = 3 gold.
        costGolds = cdTime / cleanCost + 1;
        _ShowDiaText.Text = "[#9a5624]是否花费" + costGolds + "金币清除CD时间";
        //  如果金币不足
        int heavWealth = (int)GameDatas.tServerUserData.c_gr_l.dwGolds;        
        // When gold is short, the confirm button's Data becomes -1, so pressing it navigates back
        // instead of sending the request.
        if (heavWealth < costGolds)
        {
            _ShowDiaEnterButton.Data = -1;
            _ShowDiaText.Text = "[#9a5624]金币不足,当前金币为" + heavWealth + ",本次需花费" + costGolds + "金币,是否充值?";
        }        
        // 加载效果面板
        initNavigationArray();
        // The panel is brought in only after the text and the button data are final.
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN,
                _BringIn);                
    }


    // 修炼对话界面点击使用钻石清除CD区域
    public void EnterClearCdDelegate(IUIObject obj)
    {
        UIButton currentButton = (UIButton)obj;
        UpdataeGameAudio(MUSIC.MUSIC_CLICKBTN_COMMON);
        // Reads the value set in cleanCdDelegate: either a ClearCdType to send, or -1 when gold
        // was short.
        cleanType = (int)currentButton.Data;

        if (cleanType == -1)
        {
            initBackNaviGationArray();
        }
        else
        {            
            GetFSM().ChangeState(CleanCd_Send.Instance());
        }
    }

    // GetFSM 返回该状态
    public StateMachine<CleanCd> GetFSM()
    {
        return m_pStateMachine;
    }

    //  虚函数 状态会自动更新
    public override bool HandleMessage(Telegram telegram)
    {        
        // Server replies dispatched to this entity are passed to the state machine, where
        // CleanCd_Global, set as the global state, defines the clean-cd reply handling.
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 发送指令到服务器
    /// 在状态中进行发送
    /// </summary>     
    public void CmdToServer(int m_wSubCode)
    {
        CMD_GR_CleanCdType cmd_gr_cleanCdType;
        cmd_gr_cleanCdType = new CMD_GR_CleanCdType();
        // cleanType must already hold the chosen type, since it is the only field set on the
        // request.
        cmd_gr_cleanCdType.dwType = (uint)cleanType;

        // The struct is serialized to bytes, and wDataSize below is that length cast to ushort.
        byte[] packageBuff = GameTools.StructToBytes(cmd_gr_cleanCdType);
        SystemPackage package;
        package = new SystemPackage();
        package.state = GameDatas.sGameState; // 当前login状态      
        // 主命令码
        package.wMainCmdID = (ushort)ID();
        package.wSubCmdID = (ushort)m_wSubCode;
        // 数据zise长度
        package.wDataSize = (ushort)packageBuff.Length;
        package.dataObj = packageBuff;
        // 消息直接发送dispatchmessage给socket模块        
        MessageDispatcher.Instance().DispatchMessage(0f, ID(), (int)GameNetHandleType.CleanCd_MsgType,
            (int)GameNetHandleType.CleanCd_MsgState.State_Send_Package, this, package, null);
    }
}




/// <summary>
/// Global state of CleanCd. It handles the server's success and error replies to a clean-cd
/// request.
/// </summary>
public class CleanCd_Global : State<CleanCd>
{
    private static CleanCd_Global m_instance;

    public CleanCd_Global()
    { }
    /// <summary>
    /// Lazily creates one shared instance. The class holds no per-entity data, so every CleanCd can
    /// use the same object.
    /// </summary>
    public static CleanCd_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CleanCd_Global();
        }

        return m_instance;
    }

    public override void Enter(CleanCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(CleanCd entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(CleanCd entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CleanCd entityType, Telegram telegram)
    {        
        // On success, the reply carries the cleared type and the gold spent. The client zeroes its
        // own copy of that cooldown, so later pricing sees no remaining time.
        if ((telegram.Msg == (int)GameNetHandleType.CleanCd_MsgState.State_Sucess_Clean))
        {
            SystemPackage receievePackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_CleanCdSuccess receieveTask = (CMD_GR_CleanCdSuccess)GameTools.BytesToStruct(receievePackage.dataObj,
                typeof(CMD_GR_CleanCdSuccess));
            // 1 更新资源面板
            entityType.UpdataViewUser(new int[] { 2, 1, (int)receieveTask.dwCostGolds });            
            // 清除类型 类型为
            int clearType = (int)receieveTask.type.dwType;
            // Stays empty for types that set no label below, such as Cdtype_QiuckBuild, so the
            // success dialogue then names no area.
            string clearTypeString = string.Empty;
            switch (clearType)
            {  
                case (int)UIDefine.ClearCdType.Cdtype_Revenue:
                    CleanCd.IsClearnRevenueCdSucess = true;
                    clearTypeString = "征税";
                    // Both revenue fields are zeroed because cleanCdDelegate falls back from one
                    // to the other.
                    GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond = 0;
                    GameDatas.tServerUserData.c_gr_cd.dwRevenueTime = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                case (int)UIDefine.ClearCdType.Cdtype_TrainingGoodIron:
                    clearTypeString = "修炼";
                    // Both training sources are zeroed for the same reason: pricing reads
                    // dwChangeFullSecond first and dwTraningTime second.
                    GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond = 0;
                    GameDatas.tServerUserData.c_gr_cd.dwTraningTime = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                case (int)UIDefine.ClearCdType.Cdtype_QiuckBuild:
                    GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime = 0;
                    break;

                case (int)UIDefine.ClearCdType.Cdtype_War:
                    clearTypeString = "军事行动";
                    GameDatas.tServerUserData.c_gr_cd.dwWarTime = 0;
                    // Only a clear started from ClearWar replaces the packages. Otherwise the
                    // dictionaries below are built from whatever BringInPkg and DissMissPkg
                    // already hold, for example the clean-cd panel from initNavigationArray.
                    if (CleanCd.WarCleanCd == 101)
                    {
                        entityType.BringInPkg = new int[] { (int)UIDefine.UIDiamPanleType.UNavInDiamDirect };
                        entityType.DissMissPkg = new int[] { (int)UIDefine.UIPackageOrderView.UIExtend_WarInfo };
                        // 透传消息
                        entityType.BringInBackPgk = new int[] { (int)UIDefine.UIDiamPanleType.UNavInDiamDirect };
                        entityType.DissMissBackPgk = new int[] { (int)UIDefine.UIPackageOrderView.UIExtend_WarInfo };
                    }         
                    entityType._BringIn = new Dictionary<int, int[]>();
                    entityType._BringIn.Add(0, entityType.BringInPkg);
                    entityType._DissMiss = new Dictionary<int, int[]>();
                    entityType._DissMiss.Add(0, entityType.DissMissPkg);
                    //           透传消息             //
                    entityType._BringInBack = new Dictionary<int, int[]>();
                    entityType._BringInBack.Add(0, entityType.BringInBackPgk);
                    entityType._DissMissBack = new Dictionary<int, int[]>();
                    entityType._DissMissBack.Add(0, entityType.DissMissBackPgk);
                    //      清除部分结束         //
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGINSCREEN,
                           entityType._BringIn);
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
                           entityType._DissMiss);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                // 建造区域
                case (int)UIDefine.ClearCdType.Cdtype_Gold:
                    clearTypeString = "建筑槽1";
                    GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                // 研究区域
                case (int)UIDefine.ClearCdType.Cdtype_Food:
                    clearTypeString = "建筑槽2";
                    GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                // 生产区域
                case (int)UIDefine.ClearCdType.Cdtype_GoodIron:
                    clearTypeString = "建筑槽3";
                    GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
                // 征服区域
                case (int)UIDefine.ClearCdType.Cdtype_StoneCopper:
                    clearTypeString = "建筑槽4";
                    GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time = 0;
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_UPDATE_DATA, new int[] { 42 });
                    break;
            }
            Debug.Log("清除类型 :" + receieveTask.type);
            Debug.Log("清除消耗 :" + receieveTask.dwCostGolds);
            // Every success ends the same way: this dialogue is shown, the clean-cd panel is
            // dismissed and the screen lock is released.
            entityType.dialogue(100, "清除" + clearTypeString + "CD时间成功,消耗" + receieveTask.dwCostGolds + "金币");
            entityType.DissMissPkg = new int[] { (int)UIDefine.UIDiamPanleType.UNavInCleanCd };
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
                   entityType._DissMiss);
            // 解锁500消息界面
            entityType.closeScreenLock();
            return true;
        }
        // 错误情况
        if ((telegram.Msg == (int)GameNetHandleType.CleanCd_MsgState.State_Error_Clean))
        {
            //服务器反回信息判定Server_Client_BinkData.CleanCDsAuthByErrCode
            // 用户钱不足
            SystemPackage receievePackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_CleanCdError receieveTask = (CMD_GR_CleanCdError)GameTools.BytesToStruct(receievePackage.dataObj,
                typeof(CMD_GR_CleanCdError));
            int errorCode = receieveTask.wErrorCode;
            // For insufficient gold, the same back navigation as a -1 button press is shown, then
            // the screen is unlocked.
            if (errorCode == (int)GameConstValue.CLEANCDMESSAGE.BYTES_MESSAGE_ERROR)
            {
                Debug.Log("金币不足 类型为 " + receieveTask.wType);
                // 透参解锁界面                
                entityType.initBackNaviGationArray();
                entityType.closeScreenLock();
                return true;
            }                        
            // 错误      
            if (errorCode == (int)GameConstValue.CLEANCDMESSAGE.BYTES_MESSAGE_EQUATE_NO)
            {
                // "No cooldown to clear" and "unknown error" are handled alike: both dismiss the
                // clean-cd panel and unlock the screen.
                Debug.Log("不需要清除CD 类型为 " + receieveTask.wType);                                
                entityType.DissMissPkg=new int[]{ (int)UIDefine.UIDiamPanleType.UNavInCleanCd};
                entityType._DissMiss = new Dictionary<int, int[]>();
                entityType._DissMiss.Add(0, entityType.DissMissPkg);
                entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
                       entityType._DissMiss);
                // 解锁
                entityType.closeScreenLock();
                return true;
            }
            // 错误      
            if (errorCode == (int)GameConstValue.CLEANCDMESSAGE.BYTES_MESSAGE_ERROR_UNKOWN)
            {
                Debug.Log("其它错误 类型为 " + receieveTask.wType);
                entityType.DissMissPkg = new int[] { (int)UIDefine.UIDiamPanleType.UNavInCleanCd };
                entityType._DissMiss = new Dictionary<int, int[]>();
                entityType._DissMiss.Add(0, entityType.DissMissPkg);
                entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISSSCREEN,
                       entityType._DissMiss);
                entityType.closeScreenLock();
                return true;
            }
        }
        // Error codes other than these three, and every other message, go to the base state.
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 请求消息状态的状态机 发送修改请求 由于主界面状态不会变化,这里发送消息需要使用协议请求类型集合
/// </summary>
public class CleanCd_Send : State<CleanCd>
{
    private static CleanCd_Send m_instance;

    public CleanCd_Send()
    {
    }
    public static CleanCd_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CleanCd_Send();
        }

        return m_instance;
    }

    public override void Enter(CleanCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(CleanCd entityType)
    {
        // Sends only while the session for sGameState is in play state; otherwise it stays in this
        // state and checks again on the next Execute. It returns to idle right after sending, so
        // the request goes out once.
        if (SessionPool.GetClientState(GameDatas.sGameState) == NetConstDefine.SERVER_STATE_STATUS_PLAY)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer((int)GameConstValue.SubCmd.CleanCd_CleanCd);
            entityType.GetFSM().ChangeState(CleanCd_Idle.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(CleanCd entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CleanCd entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// A state with no behaviour of its own; every override defers to State&lt;CleanCd&gt;.
/// </summary>
public class CleanCd_CostGolds : State<CleanCd>
{
    private static CleanCd_CostGolds m_instance;

    public CleanCd_CostGolds()
    {
    }
    public static CleanCd_CostGolds Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CleanCd_CostGolds();
        }

        return m_instance;
    }

    public override void Enter(CleanCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(CleanCd entityType)
    {
        
        base.Execute(entityType);
    }

    public override void Exit(CleanCd entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CleanCd entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
