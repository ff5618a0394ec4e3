using UnityEngine;

/// <summary>
/// 失限提示状态机
/// </summary>
public class LoseNote_Global : State<LoseNote>
{
    /// <summary>
    /// One instance is shared by every LoseNote, so this state must keep no per-screen data in
    /// fields.
    /// </summary>
    private static LoseNote_Global m_instance;

    public LoseNote_Global()
        : base()
    {

    }
    /// <summary>
    /// Lazy and unlocked, so it assumes calls come from the Unity main thread only; two threads
    /// could each build an instance.
    /// </summary>
    public static LoseNote_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new LoseNote_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(LoseNote entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(LoseNote entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(LoseNote entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(LoseNote entityType, Telegram telegram)
    {
        // Nothing is handled here, so every message falls through to the base handler and the
        // return value is whatever the base decides.
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// 失限提示状态机
/// </summary>
public class LoseNote_Idle : State<LoseNote>
{
    /// <summary>
    /// Shared singleton like the global state; any per-screen data belongs on the LoseNote passed
    /// in.
    /// </summary>
    private static LoseNote_Idle m_instance;

    public LoseNote_Idle()
        : base()
    {

    }
    public static LoseNote_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new LoseNote_Idle();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(LoseNote entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(LoseNote entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(LoseNote entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(LoseNote entityType, Telegram telegram)
    {
        // Idle handles no message itself and leaves every message to the base handler.
        return base.OnMessage(entityType, telegram);
    }
}
