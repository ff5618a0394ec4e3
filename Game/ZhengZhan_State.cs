/*
 * Four singleton states for the Zhengzhan state machine. The two pay states and the jump state
 * each run a single action on their first Execute: payJJcount, payJingLi or ToWar. Each then
 * switches straight back to ZhengZhan_Idle, so entering one of them triggers its action once.
 * ZhengZhan_Idle only defers to the base State and waits for the next change.
 */
using UnityEngine;


//施放技能扣除MP数  状态
public class ZhengZhan_payJJcount : State<Zhengzhan>
{
    /// <summary>
    /// Lazily created shared instance, so it must not hold per-entity data.
    /// </summary>
    private static ZhengZhan_payJJcount m_instance;
    public ZhengZhan_payJJcount() { }
    public static ZhengZhan_payJJcount Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZhengZhan_payJJcount();
        }
        return m_instance;
    }
    public override void Enter(Zhengzhan entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Zhengzhan entityType)
    {
        // The action runs before ChangeState, and base.Execute still runs afterwards in the same
        // call.
        entityType.payJJcount();
        entityType.GetFSM().ChangeState(ZhengZhan_Idle.Instance());
        base.Execute(entityType);
    }
    public override void Exit(Zhengzhan entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Zhengzhan entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

//施放技能扣除MP数  状态
public class ZhengZhan_payJingLi : State<Zhengzhan>
{
    private static ZhengZhan_payJingLi m_instance;
    public ZhengZhan_payJingLi() { }
    public static ZhengZhan_payJingLi Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZhengZhan_payJingLi();
        }
        return m_instance;
    }
    public override void Enter(Zhengzhan entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Zhengzhan entityType)
    {
        // Same pattern as ZhengZhan_payJJcount: charge once, then leave.
        entityType.payJingLi();
        entityType.GetFSM().ChangeState(ZhengZhan_Idle.Instance());
        base.Execute(entityType);
    }
    public override void Exit(Zhengzhan entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Zhengzhan entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}


//跳转  状态
public class ZhengZhan_TiaoZhuan : State<Zhengzhan>
{
    private static ZhengZhan_TiaoZhuan m_instance;
    public ZhengZhan_TiaoZhuan() { }
    public static ZhengZhan_TiaoZhuan Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZhengZhan_TiaoZhuan();
        }
        return m_instance;
    }
    public override void Enter(Zhengzhan entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Zhengzhan entityType)
    {
        // ToWar runs once per entry into this state before the machine returns to idle.
        entityType.ToWar();
        entityType.GetFSM().ChangeState(ZhengZhan_Idle.Instance());
        base.Execute(entityType);
    }
    public override void Exit(Zhengzhan entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Zhengzhan entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
//空闲 状态
public class ZhengZhan_Idle : State<Zhengzhan>
{
    private static ZhengZhan_Idle m_instance;
    public ZhengZhan_Idle() { }
    public static ZhengZhan_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZhengZhan_Idle();
        }
        return m_instance;
    }
    public override void Enter(Zhengzhan entityType)
    {
        base.Enter(entityType);
    }
    /// <summary>
    /// No per-frame work; the machine stays here until something calls ChangeState.
    /// </summary>
    public override void Execute(Zhengzhan entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(Zhengzhan entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Zhengzhan entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
