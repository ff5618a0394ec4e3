using UnityEngine;

/// <summary>
/// 状态机：全局状态和当前状态，由实体每帧的SMUpdate驱动
/// </summary>
public class StateMachine<T>
{
    private T m_pOwner;
    private State<T> m_pCurrentState;
    private State<T> m_pPreviousState;
    private State<T> m_pGlobalState;

    public StateMachine(T owner)
    {
        m_pOwner = owner;
    }

    /// <summary>
    /// 设置全局状态，并进入它
    /// </summary>
    public void SetGlobalStateState(State<T> state)
    {
        m_pGlobalState = state;
        if (state != null)
        {
            state.Enter(m_pOwner);
        }
    }

    /// <summary>
    /// 设置当前状态，并进入它
    /// </summary>
    public void SetCurrentState(State<T> state)
    {
        m_pCurrentState = state;
        if (state != null)
        {
            state.Enter(m_pOwner);
        }
    }

    //状态机每帧执行：先全局状态，再当前状态
    public void SMUpdate()
    {
        if (m_pGlobalState != null)
        {
            m_pGlobalState.Execute(m_pOwner);
        }
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Execute(m_pOwner);
        }
    }

    /// <summary>
    /// The current state sees the telegram first, then the global state.
    /// </summary>
    public bool HandleMessage(Telegram telegram)
    {
        if (m_pCurrentState != null && m_pCurrentState.OnMessage(m_pOwner, telegram))
        {
            return true;
        }
        if (m_pGlobalState != null && m_pGlobalState.OnMessage(m_pOwner, telegram))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Changing to the state the machine is already in leaves it and enters it again.
    /// </summary>
    public void ChangeState(State<T> newState)
    {
        if (newState == null)
        {
            Debug.LogWarning("StateMachine.ChangeState: 状态为空");
            return;
        }
        m_pPreviousState = m_pCurrentState;
        if (m_pCurrentState != null)
        {
            m_pCurrentState.Exit(m_pOwner);
        }
        m_pCurrentState = newState;
        m_pCurrentState.Enter(m_pOwner);
    }

    public void RevertToPreviousState()
    {
        ChangeState(m_pPreviousState);
    }

    public State<T> CurrentState()
    {
        return m_pCurrentState;
    }

    public State<T> PreviousState()
    {
        return m_pPreviousState;
    }

    public State<T> GlobalState()
    {
        return m_pGlobalState;
    }
}
