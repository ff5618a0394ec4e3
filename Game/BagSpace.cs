/*
 * Runs a bag-space purchase button through a state machine that starts in a global and an idle
 * state. Start builds the machine, sets ID 107, registers the entity and then wires the button,
 * while Update ticks the machine each frame. A press plays a sound and animation, compares the
 * saved bag space with a cap of 12 and, below it, prepares the confirm dialog and brings it in.
 * Confirming moves the machine to the send state, and CmdToServer sends an empty request whose
 * main command is this entity's ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class BagSpace : BaseGameEntity {

    public UIButton _bagSpace;
    private StateMachine<BagSpace> m_pStateMachine;

    public UIButton _ShowDiaEnterButton;
    public SpriteText _ShowDiaText;

	// Use this for initialization
	void Start () {
        m_pStateMachine = new StateMachine<BagSpace>(this);
        SetID(107);
        m_pStateMachine.SetGlobalStateState(BagSpace_Global.Instance());
        m_pStateMachine.SetCurrentState(BagSpace_Idle.Instance());
        // Registered after SetID so the entity already carries its ID when the manager receives
        // it.
        EntityManager.Instance().RegisterEntity(this);

        initDelegate();
        
	}
	
	// Update is called once per frame
	void Update () {
        m_pStateMachine.SMUpdate();
	}



    public void initNavigationArray()
    {
        BringInPkg = new int[1] { 55 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
    }
    public void initBackNaviGationArray()
    {
        DissMissPkg = new int[1]{55};
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        // Hides navigation entry 55, the same entry that initNavigationArray brings in.
        base.ViewNavigation(NAVIGATION_MESSAGE.TYPE_DISSGUISE, _DissMiss);
    }



    private void initDelegate()
    {
        _bagSpace.SetValueChangedDelegate(bagSpaceDelegate);
    }


    private void bagSpaceDelegate(IUIObject obj)
    {
        base.UpdataeGameAudio(MUSIC.MUSIC_BTN);

        GameTools.DoAnimation(obj.gameObject, 1f, 0f);

        // The saved size is divided by 4, so a dwBagSpace of 48 gives 12, which hits the cap and
        // shows the limit dialog instead of the offer.
        uint num = GameDatas.tServerUserData.cmd_gr_BagSpceSave.dwBagSpace / (sizeof(uint) * 1);
        if (num >= 12)
        {
            base.dialogue(100, "已经达到背包容量上限");           
            return;
        }

        // The confirm handler and text are set before the dialog is brought in, so it opens
        // already wired.
        _ShowDiaEnterButton.SetValueChangedDelegate(ShowDialgueEnterDelegate);
        _ShowDiaText.Text = "[#9a5624]30金币购买4个背包空间";

        initNavigationArray();
        // Relies on initNavigationArray having just built _BringIn.
        base.ViewNavigation(NAVIGATION_MESSAGE.TYPE_BRINGIN, _BringIn);

    }


    private void ShowDialgueEnterDelegate(IUIObject obj)
    {
        this.GetFSM().ChangeState(BagSpace_Send.Instance());        
    }








    public StateMachine<BagSpace> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }


    public void CmdToServer(int m_wSubCode)
    {
        byte[] pBuffer = new byte[0];

        SystemPackage systemPackage;
        systemPackage = new SystemPackage();
        systemPackage.state = GameDatas.sGameState;
        systemPackage.wMainCmdID = (ushort)base.ID();
        systemPackage.wSubCmdID = (ushort)m_wSubCode;
        // The payload is empty, so wDataSize is 0.
        systemPackage.wDataSize = (ushort)pBuffer.Length;
        systemPackage.dataObj = pBuffer;
        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), (int)MessageType.MSG_CLIENT_REQUEST, (int)MessageType.MSG_CLIENT_HANDLE_THREAD, this, systemPackage, null);

    }



	
}
