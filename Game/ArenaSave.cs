/*
 * Unity component that runs an arena-save panel through a state machine. Start builds the machine
 * with a global and an idle state and registers the entity, Update ticks it each frame, and
 * HandleMessage forwards telegrams to it. ArenaSaveDelegate and XL_del set audio and the panel
 * view, then either switch to ArenaSave_Send when cmd_gr_ArenaSave is null or refresh a UI item.
 * CmdToServer sends an empty command package to the connection entity.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaSave : BaseGameEntity {
    private StateMachine<ArenaSave> m_pStateMachine;


    /// <summary>
    /// Stays null until data is set; while null, Navigation and XL_del change to ArenaSave_Send
    /// instead of refreshing the view.
    /// </summary>
    public CMD_GR_ArenaSave? cmd_gr_ArenaSave = null;//玩法
    public int delegateType = 0;


    /// <summary>
    /// Set in Awake, which Unity runs before Start, so the instance is reachable before the state
    /// machine exists.
    /// </summary>
    public static ArenaSave mInstance = null;

    public ArenaSave() {

    }

    /// <summary>
    /// GetFSM, Update and HandleMessage all need m_pStateMachine, which is only created here.
    /// </summary>
    void Start() {
        //创建状态机
        m_pStateMachine = new StateMachine<ArenaSave>(this);
        //对所有者设置ID
        SetID((int)ENTITY.ArenaSave);
        //设置状态机全局执行状态
        m_pStateMachine.SetGlobalStateState(ArenaSave_Global.Instance());
        //设置状态机执行前的状态
        m_pStateMachine.SetCurrentState(ArenaSave_Idle.Instance());
        //向实体管理者注册ID
        EntityManager.Instance().RegisterEntity(this);
    }

    void Update() {
        //状态机执行程序
        m_pStateMachine.SMUpdate();
    }
    //获取状态机
    public StateMachine<ArenaSave> GetFSM() {
        return m_pStateMachine;
    }
    //消息分发处理函数
    public override bool HandleMessage(Telegram telegram) {
        //交由状态机里的当前处理
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// Unlike XL_del, this also locks the screen and rebuilds the navigation arrays through
    /// Navigation.
    /// </summary>
    public void ArenaSaveDelegate(IUIObject obj) {

        openScreenLock();

        UpdataeGameAudio((MUSIC)(9000));

        ViewInitRadio(NAVIGATION_MESSAGE.INITGAME, PANEL_MGR_TYPE.PANEL_ARENA_SAVE);

        Navigation();
        delegateType = 0;

    }
    void Awake() {
        mInstance = this;
    }
    public void XL_del() {
        UpdataeGameAudio((MUSIC)(9000));
        ViewInitRadio(NAVIGATION_MESSAGE.INITGAME, PANEL_MGR_TYPE.PANEL_ARENA_SAVE);
        if (cmd_gr_ArenaSave == null) {
            GetFSM().ChangeState(ArenaSave_Send.Instance());
        } else {
            UpdataViewItem(NAVIGATION_MESSAGE.UI, new int[] { 10 });
        }
        delegateType = 0;
    }
    public void Navigation() {
        initNavigationArray();
        if (cmd_gr_ArenaSave == null) {
            GetFSM().ChangeState(ArenaSave_Send.Instance());
        } else {
            UpdataViewItem(NAVIGATION_MESSAGE.UI, new int[] { 10 });
        }
    }
    public void initNavigationArray() {
        BringInPkg = new int[] { 10, 15, 16 };
        DissMissPkg = new int[] { 2 };
        // Both dictionaries are recreated on each call, so Add with key 0 never meets a duplicate
        // key.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add((int)0, BringInPkg);

        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add((int)0, DissMissPkg);
    }

    public void CmdToServer(int m_wSubCode) {
        // The payload is zero-length, so wDataSize is 0; the main ID is this entity's ID, the sub
        // ID the caller's code, sent with no delay.
        byte[] str = new byte[0];
        SystemPackage CmdSystemPackage = new SystemPackage();
        CmdSystemPackage.state = GameDatas.sGameState;
        CmdSystemPackage.wMainCmdID = (ushort)ID();
        CmdSystemPackage.wSubCmdID = (ushort)(m_wSubCode);
        CmdSystemPackage.wDataSize = (ushort)(str.Length);
        CmdSystemPackage.dataObj = str;
        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), (int)ENTITY.CONNECT, 2000, this, CmdSystemPackage);

    }

}
