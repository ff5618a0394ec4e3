/*
 * Gives the DayReward entity a finite-state machine driven by Unity's frame loop. Start builds a
 * StateMachine bound to this entity, installs DayReward_Global as its global state and
 * DayReward_Idle as its current state. Update then advances the machine every frame, and
 * HandleMessage forwards telegrams to it. Both states are shared singletons whose overrides only
 * call the base class.
 */
using UnityEngine;
public class DayReward_Global : State<DayReward>
{
    private static DayReward_Global m_instance;
    public DayReward_Global() { }
    public static DayReward_Global Instance()
    {

        if (m_instance == null)
        {
            m_instance = new DayReward_Global();
        }
        return m_instance;
    }
    public override void Enter(DayReward entityType)
    {

        base.Enter(entityType);
    }
    public override void Execute(DayReward entityType)
    {

        base.Execute(entityType);
    }
    public override void Exit(DayReward entityType)
    {

        base.Exit(entityType);
    }
    public override bool OnMessage(DayReward entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}


public class DayReward_Idle : State<DayReward>
{
    private static DayReward_Idle m_instance;
    public DayReward_Idle() { }
    public static DayReward_Idle Instance()
    {

        if (m_instance == null)
        {
            m_instance = new DayReward_Idle();
        }
        return m_instance;
    }

    public override void Enter(DayReward entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(DayReward entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(DayReward entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(DayReward entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}

/// <summary>
/// 每日奖励实体
/// </summary>
public class DayReward : BaseGameEntity
{
    private StateMachine<DayReward> m_pStateMachine;

    void Start()
    {
        // Start must run before Update or HandleMessage touch this field; until then
        // m_pStateMachine is null and GetFSM returns null.
        m_pStateMachine = new StateMachine<DayReward>(this);
        m_pStateMachine.SetGlobalStateState(DayReward_Global.Instance());
        // The global state is installed before the current state, so both are set before the first
        // Update ticks the machine.
        m_pStateMachine.SetCurrentState(DayReward_Idle.Instance());
    }

    void Update()
    {
        // Called once per frame by Unity, letting the machine run its states' per-frame work.
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<DayReward> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        // Returns the machine's result unchanged, so the entity adds no message handling of its
        // own.
        return m_pStateMachine.HandleMessage(telegram);
    }
}
