/*
 * Controls a panel screen through a state machine and a page navigation that shows or hides groups
 * of views. Start builds the machine, registers the entity and hooks the panel's value change to
 * closeScreenLock. A button press navigates forward and a selected radio button navigates back.
 * Both directions first fill the bring-in and dismiss tables. They then either switch the machine
 * to the send state while _cmd_gr_GovmentSave is null, or run the navigation and enable the send
 * item.
 */
using UnityEngine;

public class GovmentSave : BaseGameEntity
{
	public int delegateType;
    StateMachine<GovmentSave> m_pStateMachine;
    /// <summary>
    /// While this is null, both navigation methods switch the machine to the send state instead of
    /// moving views.
    /// </summary>
    public CMD_GR_GovmentSave? _cmd_gr_GovmentSave = null;
    public int wSubCode;
    public UIPanel _guanZhiPanel;
	// Use this for initialization
	void Start ()
	{
        m_pStateMachine = new StateMachine<GovmentSave>( this );
        SetID( 116 );
        // 静态状态
        m_pStateMachine.SetGlobalStateState((State<GovmentSave>)GovmentSave_Global.Instance());

        m_pStateMachine.SetCurrentState((State<GovmentSave>)GovmentSave_Idle.Instance());



        EntityManager.Instance().RegisterEntity(this);
        // _guanZhiPanel must be assigned before Start runs, or this call throws a
        // NullReferenceException.
        _guanZhiPanel.SetValueChangedDelegate(guanZhiPanelDel);
	}


	public void guanZhiPanelDel(IUIObject obj)
	{
        closeScreenLock();
	}
	// Update is called once per frame
	void Update ()
	{
		m_pStateMachine.SMUpdate();
	}

    public StateMachine<GovmentSave> GetFSM()
    { return m_pStateMachine; }


    public void GovmentSaveDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.BUTTON_ENTER);
       Debug.Log("GovmentSaveDelegate");
        ViewInitRadio(NAVIGATION_MESSAGE.NAV_SPECTAIL_3, PANEL_MGR_TYPE.PANEL_MGR_TYPE_SPEC);
        Navigation();
		// 0 marks the forward path, and the radio back path sets 2.
		delegateType = 0;
    }

    public void GovmentSaveRadioDelegate(IUIObject obj)
    {
        UIRadioBtn radio = (UIRadioBtn)obj;
        // The cast throws if obj is not a UIRadioBtn, and only a button becoming selected reacts;
        // deselection does nothing.
        if (radio.Value)
        {
            UpdataeGameAudio(MUSIC.BUTTON_ENTER);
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
        byte[] buf = new byte[] { };
        SystemPackage x = new SystemPackage();
        x.state = GameDatas.sGameState;
        x.wMainCmdID = (ushort)this.ID();
        x.wSubCmdID = (ushort)m_wSubCode;
        // The payload is empty, so wDataSize is 0, with this entity's ID as the main command and
        // the argument as the sub command.
        x.wDataSize = (ushort)buf.Length;
        x.dataObj = buf;
        MessageDispatcher.Instance().DispatchMessage(0, this.ID(), (int)EntityNames.NATIVE_MSG_CONNECTSERVER, (int)EntityNames.COMMUNICATION_MANAGER, this, x, null);
    }

    public void  NavigationBack(){
		initNavigationBackArray();
		// The tables are filled before this check even when the send-state branch runs.
		if(_cmd_gr_GovmentSave == null){
			GetFSM().ChangeState((State<GovmentSave>)GovmentSave_Send.Instance());
		}
		else{
        ViewNavigation(NAVIGATION_MESSAGE.NAV_DISSMISS_BACK, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAV_APPEAR_BACK, _BringIn);
        UpdataViewItem(NAVIGATION_MESSAGE.NAV_BTSL_ENABLED, new int[] { GOVMENTSAVE.SEND });
		}
    }

    public void Navigation()
    {
		initNavigationArray();
		if(_cmd_gr_GovmentSave == null){
			GetFSM().ChangeState((State<GovmentSave>)GovmentSave_Send.Instance());
		}
		else{
        ViewNavigation(NAVIGATION_MESSAGE.NAV_DISSMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAV_APPEAR, _BringIn);
        UpdataViewItem(NAVIGATION_MESSAGE.NAV_BTSL_ENABLED, new int[] { GOVMENTSAVE.SEND});
		}
    }
    /// <summary>
    /// Each call replaces all three tables with new dictionaries keyed by PAGECHANGE_MANAGERID, so
    /// repeated calls never hit a duplicate-key error.
    /// </summary>
    public void initNavigationArray()
    {
		BringInPkg = new int[] {GOVMENTSAVE.BACK,GOVMENTSAVE.NUMEDIT , GOVMENTSAVE.MILAGELIST ,GOVMENTSAVE.TOOLTIP_DESCRIPTION};
		DissMissPkg = new int[] {GOVMENTSAVE.MAIN};
		BringInBackPgk = new int[]{GOVMENTSAVE.MAINMENU};
		_BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringIn.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, BringInPkg);
		_DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMiss.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, DissMissPkg);
		_BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringInBack.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, BringInBackPgk);
    }


    public void  initNavigationBackArray(){
		BringInPkg = new int[] {GOVMENTSAVE.BACK,GOVMENTSAVE.NUMEDIT , GOVMENTSAVE.MILAGELIST ,GOVMENTSAVE.TOOLTIP_DESCRIPTION};
		// Unlike the forward tables, the dismiss list here uses literal IDs instead of MAIN, and
		// neither navigation method passes _BringInBack on.
		DissMissPkg = new int[] {4 , 5 ,54};
		BringInBackPgk = new int[]{GOVMENTSAVE.MAINMENU};
		_BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringIn.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, BringInPkg);
		_DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMiss.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, DissMissPkg);
		_BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringInBack.Add(GOVMENTSAVE.PAGECHANGE_MANAGERID, BringInBackPgk);
	}
}
