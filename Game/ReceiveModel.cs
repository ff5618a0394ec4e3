/*
 * Request-handling entity with ID 1001. Its state machine starts in Receive_Send under
 * Receive_GlobalState, and Update advances it every frame. Start defers to initModel, and
 * HandleMessage forwards telegrams to the machine. IsFindStateMachine asks EntityManager whether
 * an entity with a given ID exists, and logs a warning and returns false when it does not.
 */
using UnityEngine;
using System.Collections;

public class ReceiveModel : BaseGameEntity {

    public static int count;

    /// <summary>
    /// 请求队列，
    /// </summary>
    public System.Collections.Queue sendQueue;

    private StateMachine<ReceiveModel> m_pStateMachine;

    void Start()
    {
        initModel();
    }

    public void initModel()
    {
        // Each initModel call starts from an empty queue, dropping any requests still waiting in
        // it.
        sendQueue = new System.Collections.Queue();
        // The ID is set before RegisterEntity, so the entity already carries 1001 when it is
        // registered.
        SetID(1001);

        //实例化状态机
        m_pStateMachine = new StateMachine<ReceiveModel>(this);
        //设置全局状态强类型
        m_pStateMachine.SetGlobalStateState(Receive_GlobalState.Instance());
        //给与默认状态
        m_pStateMachine.SetCurrentState(Receive_Send.Instance());
        //注册
        EntityManager.Instance().RegisterEntity(this);
        
    }

    /// <summary>
    /// 状态机每帧执行
    /// </summary>
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    

    /// <summary>
    /// 判断状态机是否存在
    /// </summary>
    /// <returns></returns>
    public bool IsFindStateMachine(int receive) {

        bool m_find = EntityManager.Instance().GetEntityID(receive);
        if (m_find == false)
        {
            Debug.LogWarning("没有找到对应的状态机,状态机不存在 ");
            return false;
        }
        else
        {
            return true;
        }
    }

    /*-------------------------------stateMachine---------------------------------------*/

    /// <summary>
    /// 获取状态机的实例，用于进入状态
    /// </summary>
    /// <returns></returns>
    public StateMachine<ReceiveModel> GetFSM()
    {
        return m_pStateMachine;
    }

    /// <summary>
    /// 不管发送的时候是什么类型的数据，接受的时候必须都转型成telegram类
    /// </summary>
    /// <param name="telegram">Received Message(telegram)</param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
    
}
