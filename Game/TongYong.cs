/*
 * Drives a confirm and cancel dialog, ID 244, that can show the gold cost of clearing a cooldown.
 * Start builds the state machine, registers the entity and binds both buttons. Each button handler
 * sets panelType and calls initArray, which fills the bring-in and dismiss page lists and wraps
 * each list in a dictionary under key 0. Only the cancel path then passes those dictionaries to
 * ViewNavigation and dispatches message 22.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 通用tip型界面
/// </summary>
public class TongYong : BaseGameEntity
{
    private StateMachine<TongYong> m_pStateMachine;

    public UIButton quedingBtn;
    public UIButton quxiaoBtn;
    [HideInInspector]
    public int panelType;//哪个界面使用
    public SpriteText _warCdText;

    void Start()
    {
        m_pStateMachine = new StateMachine<TongYong>(this);

        SetID(244);

        m_pStateMachine.SetGlobalStateState(TongYong_Global.Instance());
        m_pStateMachine.SetCurrentState(TongYong_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);

        quedingBtn.SetValueChangedDelegate(QueDingDel);
        quxiaoBtn.SetValueChangedDelegate(QuXiaoDel);
    }
    public void UpdateWarView(int _time)//时间单位分
    {
        int gold = 0;
        int hour = 60;//1小时60分钟
        int sendGold = 0;
        sendGold = _time;
        // Integer division rounds down and one is added, so 0 to 59 minutes cost 1 gold, 60
        // minutes cost 2 and 125 minutes cost 3.
        gold = sendGold / hour + 1;

        _warCdText.Text = "[#9a5624]是否花费" + gold + "金币清除CD时间";
        int t = (int)GameDatas.tServerUserData.c_gr_l.dwGolds;
        if (t < gold)
        {
            // A Data value of -1 on the confirm button marks that the player's gold is below the
            // cost; nothing here sets it back when the gold suffices.
            quedingBtn.Data = -1;
            _warCdText.Text = "[#9a5624]清除CD时间,金币不足是否充值";
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<TongYong> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {

        return m_pStateMachine.HandleMessage(telegram);
    }

    public void QueDingDel(IUIObject obj)
    {
        panelType = 32;//换界面要改1、2、3
        initArray();
        Debug.LogWarning("QueDingDel");
    }
    public void QuXiaoDel(IUIObject obj)
    {
        Debug.LogWarning("QuXiaoDel");

        panelType = 33;//换界面要改1、2、3
        initArray();
        ViewNavigation(NAVIGATION_MESSAGE.NAV_BRING_IN, _BringIn);
        ViewNavigation(NAVIGATION_MESSAGE.NAV_DISSMISS, _DissMiss);
        MessageDispatcher.Instance().DispatchMessage(
                0.0001f,
        	ID(),
        	236,
        	22,
        	this,
        	null,
        	null
         );
    }
    public void initArray()
    {
        // Case 31 is the reverse of 32 and 33: it brings in 76 and dismisses 60, while the other
        // two bring in 60 and dismiss 76. Any other panelType leaves the arrays unchanged, and the
        // dictionaries below are rebuilt from those unchanged arrays.
        switch (panelType)
        {
            case 31: Debug.Log("^^^^^^%%%%%%%%%%%%%%%%%%%%      1");
                BringInPkg = new int[] { 76 };
                DissMissPkg = new int[] { 60 };
                BringInBackPgk = new int[] { 76 };
                DissMissBackPgk = new int[] { 60 };
                break;
            case 32: Debug.Log("^^^^^^%%%%%%%%%%%%%%%%%%%%             2");
                BringInPkg = new int[] { 60 };
                DissMissPkg = new int[] { 76 };
                BringInBackPgk = new int[] { 60 };
                DissMissBackPgk = new int[] { 76 };
                break;
            case 33: Debug.Log("^^^^^^%%%%%%%%%%%%%%%%%%%%           3");
                BringInPkg = new int[] { 60 };
                DissMissPkg = new int[] { 76 };
                BringInBackPgk = new int[] { 60 };
                DissMissBackPgk = new int[] { 76 };
                break;
        }
        // New dictionaries are made on every call, so any reference taken earlier still sees the
        // old contents.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);

        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }
}
