/*
 * Runs the revenue-save screen. On start it builds and registers a state machine, which is ticked
 * every frame and receives every telegram sent to this entity. The UI callbacks lock the screen
 * and rebuild the panel navigation tables. If a save response is already cached in
 * _cmd_gr_revenuesave, they open the query panel directly; otherwise they switch the machine to
 * RevenueSave_Send. CmdToServer sends a package that has no payload and uses this entity's ID as
 * its main command.
 */
using System;

public class RevenueSave : BaseGameEntity
{
    public UIPanel _RevenueSavePanel;
    public int delegateType;
    /// <summary>
    /// Cached response; while it is null, both navigation paths switch to RevenueSave_Send instead
    /// of opening RevenueSaveQueryPanel.
    /// </summary>
    public Nullable<CMD_GR_RevenueSave > _cmd_gr_revenuesave;
    private StateMachine<RevenueSave> m_pStateMachine;
    public int wSubCode;
    private void Start()
    {
        // SetID precedes RegisterEntity, and both states are set here, so the entity has its ID
        // and states before it is registered or first reaches SMUpdate.
        m_pStateMachine = new StateMachine<RevenueSave>(this);
        SetID((int)CLIENT_SAFE_CMD_SUB.CMD.DL_ACCOUNT_QUERY_ACCBANK_RESPONSE);
        m_pStateMachine.SetGlobalStateState(RevenueSave_Global.Instance());
        m_pStateMachine.SetCurrentState(RevenueSave_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        // Any value change on this panel releases the screen lock taken by the navigation
        // delegates.
        _RevenueSavePanel.SetValueChangedDelegate(RevenueSavePanelDel);
    }

    public void RevenueSavePanelDel(IUIObject obj)
    {
        closeScreenLock();
    }

	// Update is called once per frame
	private void Update () 
    {
         m_pStateMachine.SMUpdate();
	}

    public StateMachine<RevenueSave> GetFSM()
    {
        return m_pStateMachine;
    }

    public void RevenueSaveDelegate(IUIObject obj)
    {
        openScreenLock();
        UpdataeGameAudio(MUSIC._SceneDownClicked);
        ViewInitRadio(NAVIGATION_MESSAGE.SELECT, PANEL_MGR_TYPE.TWO);
        Navigation();
        // 0 marks forward navigation; RevenueSaveRadioDelegate sets 2 when navigating back.
        delegateType = 0;
    }

    /// <summary>
    /// Same as RevenueSaveDelegate without the click sound.
    /// </summary>
    public void RevenueSaveNoDelNavigation()
    {
        openScreenLock();
        ViewInitRadio(NAVIGATION_MESSAGE.SELECT, PANEL_MGR_TYPE.TWO);
        Navigation();
        delegateType = 0;
    }

    public void RevenueSaveRadioDelegate(IUIObject obj)
    {
        UIRadioBtn item = (UIRadioBtn)obj;
        // Only a selected radio navigates back; a false value does nothing, so the screen is not
        // locked.
        if (item.Value)
        {
            openScreenLock();
            UpdataeGameAudio(MUSIC._SceneDownClicked);
            NavigationBack();
            delegateType = 2;
        }
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void CmdToServer(int m_wSubCode)
    {
        // The payload is empty, so wDataSize is 0; the main command is ID() and the sub command is
        // the argument, dispatched with zero delay to the WORLD receiver.
        byte[] buffer = new byte[0];
        SystemPackage package;
        package = new SystemPackage();
        package.state = GameDatas.sGameState;
        package.wMainCmdID = (ushort)ID();
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)buffer.Length;
        package.dataObj = buffer;
        MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)TELEGRAM.SERVER_MESSAGE_CREATE_ROOM_SERVER_REQUEST, (int)TELEGRAM.WORLD, this, package, null);
    }

    /// <summary>
    /// Same branching as Navigation, but it uses the back tables.
    /// </summary>
    public void NavigationBack()
    {
        initNavigationBackArray();
        if (!_cmd_gr_revenuesave.HasValue)
        {
            GetFSM().ChangeState(RevenueSave_Send.Instance());
        }
        else
        {
            UpdataViewItem(NAVIGATION_MESSAGE.OPEN, new int[] { (int)PANEL_NAVIGATION.RevenueSaveQueryPanel });
        }
    }

    public void Navigation()
    {
        initNavigationArray();
        if (!_cmd_gr_revenuesave.HasValue)
        {
            GetFSM().ChangeState(RevenueSave_Send.Instance());
        }
        else
        {
            UpdataViewItem(NAVIGATION_MESSAGE.OPEN, new int[] { (int)PANEL_NAVIGATION.RevenueSaveQueryPanel });
        }
    }

    /// <summary>
    /// Builds all three tables anew on each call, each dictionary holding one entry under key 0;
    /// only DissMissPkg differs from initNavigationBackArray.
    /// </summary>
    public void initNavigationArray()
    {
        //每次关闭对方第一层打开自己 --> 想要打开的面板, 已经开启的面板
        BringInPkg = new int[] { (int)PANEL_NAVIGATION.RevenueSaveQueryPanel,
                                 (int)PANEL_NAVIGATION.TransAccountsPanel,
                                 (int)PANEL_NAVIGATION.SPTransAccountsPanel,
                                 (int)PANEL_NAVIGATION.SetStepOnePanel};
        //每次关闭自己第一层打开对方 想要关闭的面板
        DissMissPkg = new int[] { (int)PANEL_NAVIGATION.RevenueSavePanel };
        //关闭当前面板 --> 关闭当前打开面自己, 退回的面板
        BringInBackPgk = new int[] { (int)PANEL_NAVIGATION.MoneyPanel };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    
    /// <summary>
    /// Back variant: it opens the same four panels and falls back to MoneyPanel, but dismisses the
    /// record panels listed below instead of RevenueSavePanel.
    /// </summary>
    public void initNavigationBackArray()
    {
        //每次关闭对方第一层打开自己 --> 想要打开的面板, 已经开启的面板
        BringInPkg = new int[] { (int)PANEL_NAVIGATION.RevenueSaveQueryPanel,
                                 (int)PANEL_NAVIGATION.TransAccountsPanel,
                                 (int)PANEL_NAVIGATION.SPTransAccountsPanel,
                                 (int)PANEL_NAVIGATION.SetStepOnePanel};
        //每次关闭自己第一层打开对方 想要关闭的面板
        DissMissPkg = new int[] { (int)PANEL_NAVIGATION.CMD_GRQueryTransRecordPanel, 
                                  5, 
                                  (int)PANEL_NAVIGATION.TransferRecordSelectionPanelB};
        //关闭当前面板 --> 关闭当前打开面自己, 退回的面板
        BringInBackPgk = new int[] { (int)PANEL_NAVIGATION.MoneyPanel };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
}
