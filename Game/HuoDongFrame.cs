/*
 * Runs a tabbed window made of eight panel managers, with four tab buttons and a back button. Each
 * tab sets panelType to one of 0x2b to 0x2e and calls Navigation. Navigation first rebuilds four
 * single-entry maps of int arrays for that value. If the data the tab needs (the info text, myId
 * or the jifenxinxi bytes) is still empty, it sends a server command. Otherwise it passes the maps
 * to ViewNavigation straight away. The maps stay on the entity, so HuoDongFrame_Global can replay
 * them when a reply message arrives, and the static instance lets other entities close every panel
 * through TakeOut.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HuoDongFrame : BaseGameEntity
{
    public UIButton backBtn;
    public UIRadioBtn huodongjiangliBtn;
    public UIRadioBtn haoyoujiangliBtn;
    public UIRadioBtn zhuanpanBtn;
    public UIButton huodongBtn;
    public UIPanelManager huodongframe_mgr;
    public UIPanelManager huodongjiangli_mgr;
    public UIPanelManager haoyoujiangli_mgr;
    public UIPanelManager haoyoujiangli_1_mgr;
    public UIPanelManager haoyoujiangli_2_mgr;
    public UIPanelManager zhuanpan_mgr;
    public UIPanelManager jianzhu_bg_mgr;
    public UIPanelManager jianzhu_bg_tree_mgr;
    private StateMachine<HuoDongFrame> mStateMachine;
        /// <summary>
        /// Chooses the branch in both Navigation and initNavigationArray. The tab handlers set it
        /// to 0x2b, 0x2c, 0x2d or 0x2e.
        /// </summary>
        [HideInInspector]
        public int panelType;
        /// <summary>
        /// Set in Awake, so it is already assigned when other scene objects run Start;
        /// HuoDongJiangLi closes the window through it.
        /// </summary>
        public static HuoDongFrame instance;
        /// <summary>
        /// An empty array makes the 0x2e tab send ACTION_ID_CMD_SEEIFT instead of showing its
        /// panels.
        /// </summary>
        [HideInInspector]
        public byte[] jifenxinxi;
        /// <summary>
        /// While this is empty, the 0x2b and 0x2c tabs send ACTION_ID_NEWACTION instead of showing
        /// their panels.
        /// </summary>
        [HideInInspector]
        public string _huodongInfoText;
        /// <summary>
        /// Zero makes the 0x2d tab send ACTION_ID_GETTOPNEWGIFT instead of showing its panels.
        /// </summary>
        [HideInInspector]
        public int myId;
        [HideInInspector]
        public int isAlreadyGet;
        /// <summary>
        /// Selects which of two array layouts initNavigationArray builds for 0x2d. Any value other
        /// than 0 or 1 leaves the previous arrays in place.
        /// </summary>
        [HideInInspector]
        public int isHaveFd;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Dismisses all eight panel managers, which closes the whole window; both this class's
        /// back button and HuoDongJiangLi's close button end up here.
        /// </summary>
        public void TakeOut()
        {
            huodongframe_mgr.Dismiss();
            huodongjiangli_mgr.Dismiss();
            haoyoujiangli_mgr.Dismiss();
            haoyoujiangli_1_mgr.Dismiss();
            haoyoujiangli_2_mgr.Dismiss();
            zhuanpan_mgr.Dismiss();
            jianzhu_bg_mgr.Dismiss();
            jianzhu_bg_tree_mgr.Dismiss();
        }

    // Use this for initialization
    void Start ()
    {
        // Messages that ZhuanPan dispatches reach this entity by ENTITY_ID_HUODONGFRAME, the ID
        // set here before the entity is registered.
        mStateMachine = new StateMachine<HuoDongFrame>(this);
        SetID((int)ENTITY_ID.ENTITY_ID_HUODONGFRAME);
        mStateMachine.SetGlobalStateState(HuoDongFrame_Global.Instance());
        mStateMachine.SetCurrentState(HuoDongFrame_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        // The back button only closes; every other handler sets panelType and then navigates.
        backBtn.SetValueChangedDelegate(CloseDel);
        huodongBtn.SetValueChangedDelegate(HuoDongDel);
        huodongjiangliBtn.SetValueChangedDelegate(HuoDongJiangLiDel);
        haoyoujiangliBtn.SetValueChangedDelegate(HaoYouJiangLiDel);
        zhuanpanBtn.SetValueChangedDelegate(ZhuanPanDel);
        // Starting empty means the first visit to the 0x2b or 0x2c tab always sends a request.
        _huodongInfoText = string.Empty;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Ticks the state machine every frame; both of this window's states only defer to the base
        // State.
        mStateMachine.SMUpdate();
	}

    public StateMachine<HuoDongFrame> GetFSM()
    {
        return this.mStateMachine;
    }
    /// <summary>
    /// Telegrams go to the state machine, where HuoDongFrame_Global handles this window's message
    /// types.
    /// </summary>
    public override bool HandleMessage(Telegram telegram)
    {
        return this.mStateMachine.HandleMessage(telegram);
    }
    private void CloseDel(IUIObject obj)
    {
        TakeOut();
    }
    /// <summary>
    /// Turns on the 0x2c tab's radio button but navigates with 0x2b, which brings in a different,
    /// larger array set.
    /// </summary>
    private void HuoDongDel(IUIObject obj)
    {
        this.huodongjiangliBtn.Value = true;
        this.panelType = 0x2b;
        this.Navigation();
    }

    /// <summary>
    /// Acts only when the button's Value is true, so a change that leaves it off does nothing.
    /// </summary>
    private void HuoDongJiangLiDel(IUIObject obj)
    {
        UIRadioBtn local1 = (UIRadioBtn)obj;
        if (local1.Value)
        {
            this.panelType = 0x2c;
            this.Navigation();
        }
    }
    private void HaoYouJiangLiDel(IUIObject obj)
    {
        UIRadioBtn local1 = (UIRadioBtn)obj;
        if (local1.Value)
        {
            this.panelType = 0x2d;
            this.Navigation();
        }
    }
    private void ZhuanPanDel(IUIObject obj)
    {
        UIRadioBtn local1 = (UIRadioBtn)obj;
        if (local1.Value)
        {
            this.panelType = 0x2e;
            this.Navigation();
        }
    }
    /// <summary>
    /// Leaves huodongBtn untouched. ZhuanPan reaches this through the BAIFANG and HIDE messages,
    /// which lock the tabs when a spin starts and unlock them when it stops.
    /// </summary>
    public void SetCtlEnabled(bool _bool)
    {
        this.haoyoujiangliBtn.controlIsEnabled = _bool;
        this.huodongjiangliBtn.controlIsEnabled = _bool;
        this.zhuanpanBtn.controlIsEnabled = _bool;
        this.backBtn.controlIsEnabled = _bool;
    }

        [HideInInspector]
        public void Navigation()
        {
            this.initNavigationArray();
            switch (this.panelType)
            {
                case 0x2b:

                    // 0x2b and 0x2c share the same check and the same request; they differ only in
                    // the arrays built by initNavigationArray.
                    if (_huodongInfoText.Equals(string.Empty))
                    {
                        ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)ACTION_ID.ACTION_ID_NEWACTION);
                    }
                    else
                    {
                        // The dismiss-back map is always passed before the bring-in map, the same
                        // order every caller in these files uses.
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, this._DissMissBack);
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, this._BringIn);
                    }
                    break;

                case 0x2c:
                    if (_huodongInfoText.Equals(string.Empty))
                    {
                        ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)ACTION_ID.ACTION_ID_NEWACTION);
                    }
                    else
                    {
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, this._DissMissBack);
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, this._BringIn);
                    }
                    break;
                case 0x2d:

                    // This tab treats a zero myId as the sign that its data has not arrived yet.
                    if (myId == 0)
                    {
                        ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)ACTION_ID.ACTION_ID_GETTOPNEWGIFT);
                    }
                    else
                    {
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, this._DissMissBack);
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, this._BringIn);
                    }

                    break;

                case 0x2e:
                    // With data present, the wheel entity is sent MESSAGE_TYPES_ZHUANPAN after a
                    // 0.0001 delay, and then the panels are shown.
                    if (jifenxinxi.Length == 0)
                    {
                        Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>byte[] is null !");
                        ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)ACTION_ID.ACTION_ID_CMD_SEEIFT);
                    }
                    else
                    {

                        Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>byte[] is not null !");
                        Debug.Log("?????????????????????????jifenxinxi.length : " + jifenxinxi.Length);
                        MessageDispatcher.Instance().DispatchMessage(0.0001f,
                                 (int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)ENTITY_ID.ENTITY_ID_ZHUANPAN, (int)MESSAGE_TYPES.MESSAGE_TYPES_ZHUANPAN, this, null, null);
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, this._DissMissBack);
                        this.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, this._BringIn);
                    }

                    break;

            }
        }

        /// <summary>
        /// Fills the four arrays for panelType and wraps each one in a new dictionary under key 0.
        /// In every case the two bring-in arrays get the same contents, and so do the two dismiss
        /// arrays. A panelType with no case, or 0x2d with isHaveFd outside 0 and 1, keeps the
        /// arrays already held and only rewraps them.
        /// </summary>
        public void initNavigationArray()
        {
            switch (panelType)
            {
                case 0x2b:
                    this.BringInPkg = new int[4];
                    this.BringInPkg[0] = 80;
                    this.BringInPkg[1] = 13;
                    this.BringInPkg[2] = 14;
                    this.BringInPkg[3] = 0x51;
                    // new int[1] is a one-element array holding 0.
                    this.DissMissPkg = new int[1];
                    this.BringInBackPgk = new int[4];
                    this.BringInBackPgk[0] = 80;
                    this.BringInBackPgk[1] = 13;
                    this.BringInBackPgk[2] = 14;
                    this.BringInBackPgk[3] = 0x51;
                    this.DissMissBackPgk = new int[1];
                    break;

                case 0x2c:
                    this.BringInPkg = new int[2];
                    this.BringInPkg[0] = 0x51;
                    this.BringInPkg[1] = 14;
                    this.DissMissPkg = new int[4];
                    this.DissMissPkg[0] = 0x52;
                    this.DissMissPkg[1] = 0x53;
                    this.DissMissPkg[2] = 0x54;
                    this.DissMissPkg[3] = 0x55;
                    this.BringInBackPgk = new int[2];
                    this.BringInBackPgk[0] = 0x51;
                    this.BringInBackPgk[1] = 14;
                    this.DissMissBackPgk = new int[4];
                    this.DissMissBackPgk[0] = 0x52;
                    this.DissMissBackPgk[1] = 0x53;
                    this.DissMissBackPgk[2] = 0x54;
                    this.DissMissBackPgk[3] = 0x55;
                    break;

                case 0x2d:

                    // The two layouts differ only in which of 0x53 and 0x54 is brought in and
                    // which is dismissed.
                    switch (isHaveFd)
                    {
                        case 0:
                            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> : mei you hao you !!!!");
                            this.BringInPkg = new int[3];
                            this.BringInPkg[0] = 0x52;
                            this.BringInPkg[1] = 0x54;
                            this.BringInPkg[2] = 14;
                            this.DissMissPkg = new int[3];
                            this.DissMissPkg[0] = 0x51;
                            this.DissMissPkg[1] = 0x53;
                            this.DissMissPkg[2] = 0x55;
                            this.BringInBackPgk = new int[3];
                            this.BringInBackPgk[0] = 0x52;
                            this.BringInBackPgk[1] = 0x54;
                            this.BringInBackPgk[2] = 14;
                            this.DissMissBackPgk = new int[3];
                            this.DissMissBackPgk[0] = 0x51;
                            this.DissMissBackPgk[1] = 0x53;
                            this.DissMissBackPgk[2] = 0x55;

                            break;

                        case 1:
                            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> : you hao you le !!!!");
                            this.BringInPkg = new int[3];
                            this.BringInPkg[0] = 0x52;
                            this.BringInPkg[1] = 0x53;
                            this.BringInPkg[2] = 14;
                            this.DissMissPkg = new int[3];
                            this.DissMissPkg[0] = 0x54;
                            this.DissMissPkg[1] = 0x51;
                            this.DissMissPkg[2] = 0x55;
                            this.BringInBackPgk = new int[3];
                            this.BringInBackPgk[0] = 0x52;
                            this.BringInBackPgk[1] = 0x53;
                            this.BringInBackPgk[2] = 14;
                            this.DissMissBackPgk = new int[3];
                            this.DissMissBackPgk[0] = 0x54;
                            this.DissMissBackPgk[1] = 0x51;
                            this.DissMissBackPgk[2] = 0x55;
                            break;

                    }
                    break;

                case 0x2e:
                    this.BringInPkg = new int[1];
                    this.BringInPkg[0] = 0x55;
                    this.DissMissPkg = new int[5];
                    this.DissMissPkg[0] = 0x52;
                    this.DissMissPkg[1] = 0x53;
                    this.DissMissPkg[2] = 0x54;
                    this.DissMissPkg[3] = 0x51;
                    this.DissMissPkg[4] = 14;
                    this.BringInBackPgk = new int[1];
                    this.BringInBackPgk[0] = 0x55;
                    this.DissMissBackPgk = new int[5];
                    this.DissMissBackPgk[0] = 0x52;
                    this.DissMissBackPgk[1] = 0x53;
                    this.DissMissBackPgk[2] = 0x54;
                    this.DissMissBackPgk[3] = 0x51;
                    this.DissMissBackPgk[4] = 14;
                    break;

                default:
                    break;
            }
            // New dictionaries are made on every call, so a map handed out earlier is not altered
            // by a later panelType.
            this._BringIn = new Dictionary<int, int[]>();
            this._BringIn.Add(0, this.BringInPkg);
            this._DissMiss = new Dictionary<int, int[]>();
            this._DissMiss.Add(0, this.DissMissPkg);
            this._BringInBack = new Dictionary<int, int[]>();
            this._BringInBack.Add(0, this.BringInBackPgk);
            this._DissMissBack = new Dictionary<int, int[]>();
            this._DissMissBack.Add(0, this.DissMissBackPgk);
        }

}
