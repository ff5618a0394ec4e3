/*
 * Defines four states for TCountDown entities: a global state plus start, update and idle states.
 * Each state is a lazily created shared instance reached through Instance(). Every Enter, Execute,
 * Exit and OnMessage override hands straight to State<TCountDown> with the same entity, so each
 * state currently behaves exactly as the base class does.
 */
using UnityEngine;
//倒计时状态类
public class TCountDown_GlobalState : State<TCountDown>
{
    /// <summary>
    /// One object serves every TCountDown using this state, so the state must keep no per-entity
    /// data; anything per entity belongs on the entity argument.
    /// </summary>
    private static TCountDown_GlobalState m_instance;
    public TCountDown_GlobalState() { }
    public static TCountDown_GlobalState Instance()
    {

        // The object is created on the first call only, and later calls return that same object,
        // so two Instance() results are equal by reference.
        if (m_instance == null)
        {
            m_instance = new TCountDown_GlobalState();
        }
        return m_instance;
    }
    public override void Enter(TCountDown entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(TCountDown entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(TCountDown entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TCountDown entityType, Telegram telegram)
    {
        // Passes the base class's result back unchanged, so the bool a caller sees is whatever
        // State<TCountDown> decides.
        return base.OnMessage(entityType, telegram);
    }
}
//开始状态
public class TCountDown_Start : State<TCountDown>
{
    /// <summary>
    /// Shared the same way as the global state's instance: one object for all TCountDown entities.
    /// </summary>
    private static TCountDown_Start m_instance;
    public TCountDown_Start() { }
    public static TCountDown_Start Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TCountDown_Start();
        }
        return m_instance;
    }

    public override void Enter(TCountDown entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(TCountDown entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(TCountDown entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TCountDown entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
//更新状态
public class TCountDown_Updata : State<TCountDown>
{
    /// <summary>
    /// Shared the same way as the other states' instances: one object for all TCountDown entities.
    /// </summary>
    private static TCountDown_Updata m_instance;
    public TCountDown_Updata() { }

    public static TCountDown_Updata Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TCountDown_Updata();
        }
        return m_instance;
    }


    public override void Enter(TCountDown entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(TCountDown entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(TCountDown entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TCountDown entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
//空闲状态
public class TCountDown_Idle : State<TCountDown>
{
    private static TCountDown_Idle m_instance;
    public TCountDown_Idle() { }
    public static TCountDown_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TCountDown_Idle();
        }
        return m_instance;
    }





    /// <summary>
    /// As in the other three states, every override here only forwards to the base with the same
    /// entity, adding no behaviour of its own.
    /// </summary>
    public override void Enter(TCountDown entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(TCountDown entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(TCountDown entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TCountDown entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }



}
