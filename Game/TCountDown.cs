using UnityEngine;

/// <summary>
/// 倒计时实体，ID为TDCOUNTDOWN的标识（在编辑器里设置）
/// </summary>
public class TCountDown : BaseGameEntity
{
    public TDCOUNTDOWN ident = TDCOUNTDOWN.IDENT_REVENUE;

    private StateMachine<TCountDown> m_pStateMachine;

    /// <summary>
    /// The ID comes from ident, set in the editor. Two countdowns with the same ident would share
    /// one ID.
    /// </summary>
    void Start()
    {
        m_pStateMachine = new StateMachine<TCountDown>(this);
        // The ID is set before the entity registers, so it registers under ident's value.
        SetID((int)ident);
        m_pStateMachine.SetGlobalStateState(TCountDown_GlobalState.Instance());
        m_pStateMachine.SetCurrentState(TCountDown_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<TCountDown> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
}
