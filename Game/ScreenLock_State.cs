/*
 * A screen-lock state machine in which SreenLock_GlobalState turns messages 0 to 3 into one-shot
 * action states. Message 0 creates the lock sprite, 1 releases it, 2 opens the lock without a
 * background and 3 releases that form. Each action state does its work in Execute and at once
 * switches to SreenLock_IdleOpen or SreenLock_IdleClose, which do nothing further, so each message
 * triggers its action once. Messages 0 and 1 also store an int payload as the model's lockType.
 * All states are lazily created singletons shared by every ScreenLock model.
 */
using UnityEngine;
/// <summary>
/// 屏幕锁定
/// </summary>
public class SreenLock_GlobalState : State<ScreenLock>
{   
    /// <summary>
    /// The states keep no per-model data, so one object serves every ScreenLock model.
    /// </summary>
    static SreenLock_GlobalState m_instance;  
    public SreenLock_GlobalState()
    {
    }


    /// <summary>
    /// Creates the instance on the first call and returns that same instance afterwards.
    /// </summary>
    public static SreenLock_GlobalState Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_GlobalState();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ScreenLock entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
 	    base.Exit(entityType);
    }
    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        if (telegram.Msg == 0)
        {
            entityType.GetFSM().ChangeState(SreenLock_Open.Instance());
            // lockType is written after the state change call. The payload must be a boxed int or
            // this unboxing throws; a payload of 0, for example, stores lockType 0.
            entityType.lockType = (int)telegram._BehaObj;
            return true;
        }
        else if (telegram.Msg == 1)
        {
            entityType.GetFSM().ChangeState(SreenLock_Close.Instance());
            entityType.lockType = (int)telegram._BehaObj;
            return true;
        }
        else if (telegram.Msg == 2)
        {
            // Messages 2 and 3 read no payload and leave lockType as it was.
            entityType.GetFSM().ChangeState(SreenLock_OpenNoBg.Instance());
            return true;
        }
        else if (telegram.Msg == 3)
        {
            entityType.GetFSM().ChangeState(SreenLock_CloseBg.Instance());
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 开屏
/// </summary>
public class SreenLock_OpenNoBg : State<ScreenLock>
{
    static SreenLock_OpenNoBg m_instance;//状态实例
    public SreenLock_OpenNoBg()
    {
    }


    public static SreenLock_OpenNoBg Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_OpenNoBg();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        // Entry only logs; the opening itself waits for the first Execute.
        ClientDeBug.gDebug("打开屏幕锁定", this);     
        base.Enter(entityType);
    }

    /// <summary>
    /// Calls openScreenLockNoBg, then switches to SreenLock_IdleOpen. Without the switch, each
    /// later Execute would open the lock again.
    /// </summary>
    public override void Execute(ScreenLock entityType)
    {
        //进入开屏状态
        entityType.openScreenLockNoBg();
        //进入待机状态
        entityType.GetFSM().ChangeState(SreenLock_IdleOpen.Instance());
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 开屏
/// </summary>
public class SreenLock_Open : State<ScreenLock>
{
    static SreenLock_Open m_instance;//状态实例
    public SreenLock_Open()
    {
    }


    public static SreenLock_Open Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_Open();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        // Same logging as SreenLock_OpenNoBg; the two states differ only in calling CreateSprite
        // instead of openScreenLockNoBg.
        ClientDeBug.gDebug("打开屏幕锁定", this);     
        base.Enter(entityType);
    }

    /// <summary>
    /// The sprite is created before the switch to SreenLock_IdleOpen, so it exists by the time the
    /// idle state is current.
    /// </summary>
    public override void Execute(ScreenLock entityType)
    {
        //进入开屏状态
        entityType.CreateSprite();
        //进入待机状态
        entityType.GetFSM().ChangeState(SreenLock_IdleOpen.Instance());
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 关屏
/// </summary>
public class SreenLock_CloseBg : State<ScreenLock>
{
    static SreenLock_CloseBg m_instance;//状态实例
    public SreenLock_CloseBg()
    {
    }


    public static SreenLock_CloseBg Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_CloseBg();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    /// <summary>
    /// Handles message 3: ReleaseNoBg runs, then the machine parks in SreenLock_IdleClose so the
    /// release happens once per message.
    /// </summary>
    public override void Execute(ScreenLock entityType)
    {
        // Unlike the open states, the close states log here in Execute rather than in Enter.
        ClientDeBug.gDebug("关闭屏幕锁定", this);
        //进入关屏状态
        entityType.ReleaseNoBg();
        //进入待机状态
        entityType.GetFSM().ChangeState(SreenLock_IdleClose.Instance());
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}


/// <summary>
/// 关屏
/// </summary>
public class SreenLock_Close : State<ScreenLock>
{
    static SreenLock_Close m_instance;//状态实例
    public SreenLock_Close()
    {
    }


    public static SreenLock_Close Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_Close();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    /// <summary>
    /// Handles message 1: ReleaseSprite runs, then SreenLock_IdleClose takes over so the release is
    /// not repeated.
    /// </summary>
    public override void Execute(ScreenLock entityType)
    {
        ClientDeBug.gDebug("关闭屏幕锁定", this);
        //进入关屏状态
        entityType.ReleaseSprite();
        //进入待机状态
        entityType.GetFSM().ChangeState(SreenLock_IdleClose.Instance());
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}


/// <summary>
/// 开屏待机
/// </summary>
public class SreenLock_IdleOpen : State<ScreenLock>
{
    /// <summary>
    /// Both open states lead here, so being in this state does not tell which form of opening was
    /// used.
    /// </summary>
    static SreenLock_IdleOpen m_instance;//状态实例
    public SreenLock_IdleOpen()
    {
    }


    public static SreenLock_IdleOpen Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_IdleOpen();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ScreenLock entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 关屏待机
/// </summary>
public class SreenLock_IdleClose : State<ScreenLock>
{
    /// <summary>
    /// Both close states lead here; like SreenLock_IdleOpen, it only defers to the base State.
    /// </summary>
    static SreenLock_IdleClose m_instance;//状态实例
    public SreenLock_IdleClose()
    {
    }


    public static SreenLock_IdleClose Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_IdleClose();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ScreenLock entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 待机状态
/// </summary>
public class SreenLock_Idle : State<ScreenLock>
{
    /// <summary>
    /// Every method here only defers to the base State.
    /// </summary>
    static SreenLock_Idle m_instance;//状态实例
    public SreenLock_Idle()
    {
    }


    public static SreenLock_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new SreenLock_Idle();
        return m_instance;
    }

    public override void Enter(ScreenLock entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ScreenLock entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ScreenLock entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ScreenLock entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
