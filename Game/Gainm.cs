/*
 * A Unity component that runs on a state machine and sends a command with an empty payload when
 * its button is pressed. Start sets up the machine's global and idle states and registers the
 * entity, Update ticks the machine each frame, and incoming telegrams are handed to the machine.
 */
using UnityEngine;

public class Gainm : BaseGameEntity
{
    StateMachine<Gainm> m_pStateMachine;
    // Use this for initialization
    void Start()
    {
        m_pStateMachine = new StateMachine<Gainm>(this);
        SetID(205);
        // 静态状态
        m_pStateMachine.SetGlobalStateState((State<Gainm>)Gainm_Global.Instance());

        m_pStateMachine.SetCurrentState((State<Gainm>)Gainm_Idle.Instance());


        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<Gainm> GetFSM()
    { return m_pStateMachine; }

    public void GameDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.BUTTON_ENTER);
        // Sends sub command 1, and CmdToServer uses this entity's ID as the main command ID.
        CmdToServer(1);
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void CmdToServer(int m_wSubCode)
    {
        byte[] buf = new byte[]{};
        SystemPackage x = new SystemPackage();
        x.state = GameDatas.sGameState;
        x.wMainCmdID = (ushort)this.ID();
        x.wSubCmdID = (ushort)m_wSubCode;
        x.wDataSize = (ushort)buf.Length;
        x.dataObj = buf;
        MessageDispatcher.Instance().DispatchMessage(0, this.ID(), (int)EntityNames.NATIVE_MSG_CONNECTSERVER, (int)EntityNames.COMMUNICATION_MANAGER, this, x, null);
    }
}
