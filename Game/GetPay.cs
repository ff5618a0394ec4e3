/*
 * Connects one UI button to a per-entity state machine and lets that machine send an empty request
 * to the server. Start creates the machine, gives this entity its ID, sets the global and idle
 * states and registers with the entity manager, so it must run before Update or HandleMessage use
 * the machine. A button press plays a sound and switches the machine to its send state.
 */
using UnityEngine;

public class GetPay : BaseGameEntity {


    public UIButton _LingQu_btn;

    private StateMachine<GetPay> m_pStateMachine;

    void Start()
    {
        m_pStateMachine = new StateMachine<GetPay>(this);
        base.SetID((int)ID_Manager.ID.CLU_GETPAY);
        m_pStateMachine.SetGlobalStateState(GetPay_Global.Instance());
        m_pStateMachine.SetCurrentState(GetPay_Idle.Instance());

        //在管理器中注册自己
        EntityManager.Instance().RegisterEntity(this);

        _LingQu_btn.SetValueChangedDelegate(LingQuDelegate);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    //返回状态机
    public StateMachine<GetPay> GetFSM()
    {
        return m_pStateMachine;
    }
    //处理收到的消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void LingQuDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC24000);
        GetFSM().ChangeState(GetPay_Send.Instance());
    }
    //向服务器端发送消息
    public void CmdToServer(int m_wSubCode)
    {
        // The request carries no payload, so wDataSize is 0 and only the main and sub command IDs
        // tell the server what is asked.
        byte[] sendMessage = new byte[0];

        SystemPackage PA = new SystemPackage();
        PA.state = GameDatas.sGameState;
        PA.wMainCmdID = (ushort)ID();
        PA.wSubCmdID = (ushort)m_wSubCode;
        PA.wDataSize = (ushort)sendMessage.Length;
        PA.dataObj = sendMessage;

        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(),
            ((int)ID_Manager.ID.SERVER), 2000, this, PA, null);
    }
}
