/*
 * Runs the arena as a state machine. Start builds the machine with a global state and an idle
 * state, gives the entity a fixed ID and registers it with EntityManager. Each frame Update ticks
 * the machine, and every telegram is handed straight to it.
 */
using UnityEngine;

public class Arena : BaseGameEntity
{
    private StateMachine<Arena> m_pStateMachine;
    // Use this for initialization
    void Start()
    {
        m_pStateMachine = new StateMachine<Arena>(this);
        base.SetID(19);
        m_pStateMachine.SetGlobalStateState(Arena_Global.Instance());
        m_pStateMachine.SetCurrentState(Arena_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
    }
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    public StateMachine<Arena> GetFSM()
    {
        return m_pStateMachine;
    }
    //所有FSM都须在这个方法里注册消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
}
