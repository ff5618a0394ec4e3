/*
 * Registers a state-machine entity with ID 245 which, once IsSendMsg is called, waits a random
 * delay and then rolls whether to send command 21 to the server. After each failed roll it
 * schedules a new roll, until one succeeds or CancelIvk stops the pending call.
 */
using UnityEngine;

public class RandomSend : BaseGameEntity
{
    private StateMachine<RandomSend> m_pStateMachine;

    public static bool isFirtSend;

    void Start()
    {
        isFirtSend = true;
        m_pStateMachine = new StateMachine<RandomSend>(this);

        SetID(245);

        m_pStateMachine.SetGlobalStateState(RandomSend_Global.Instance());
        m_pStateMachine.SetCurrentState(RandomSend_Idle.Instance());


        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<RandomSend> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {

        return m_pStateMachine.HandleMessage(telegram);
    }

    public void IsSendMsg()
    {
        // The float overload of Random.Range can return either end, so the delay is between 5 and
        // 10 seconds inclusive.
        float jg = Random.Range(5f, 10f);
        Debug.Log("&&&&&&&&&&&&&&&&&&&random time : " + jg);
        Invoke("YorN_Send", jg);
    }

    public void YorN_Send()
    {
        CancelInvoke("YorN_Send");
        int rod  = Random.Range(0, 100);
        if (rod <= 40)
        {  //41%几率查到对应此界面的消息
            Debug.Log("Yes-----andom.Range(0 , 100) : " + rod);
            ClientToServer.m_instance.CmdToServer(base.ID(), 21);
          
        }
        else 
        {
            Debug.Log("No-------andom.Range(0 , 100) : " + rod);
            // A miss starts the cycle again with a fresh random delay, so rolls continue until a
            // hit or until CancelIvk runs.
            IsSendMsg();
        }
    }
    public void CancelIvk()
    {
        CancelInvoke("YorN_Send");
    }


}
