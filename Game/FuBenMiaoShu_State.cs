using UnityEngine;
using Mono.Data.Sqlite;
/// <summary>
/// 副本描述状态机
/// </summary>
public class FuBenMiaoShu_Global : State<FuBenMiaoShu>
{
    /// <summary>
    /// One instance is shared by all FuBenMiaoShu screens, so it must keep no per-screen data.
    /// </summary>
    private static FuBenMiaoShu_Global m_instance;

    public FuBenMiaoShu_Global()
        : base()
    {

    }
    /// <summary>
    /// Lazy and unlocked, so it assumes use from the Unity main thread only.
    /// </summary>
    public static FuBenMiaoShu_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FuBenMiaoShu_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(FuBenMiaoShu entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(FuBenMiaoShu entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(FuBenMiaoShu entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(FuBenMiaoShu entityType, Telegram telegram)
    {
        // The same number 7 means something else in CreateDuWu, since each entity reads its
        // messages in its own state machine.
        if (telegram.Msg == 7)//点怪物图标显示副本描述界面
        {
            // The payload must be a boxed int, or the unboxing cast throws; a null payload throws
            // NullReferenceException.
            int msgo = (int)telegram._BehaObj;
            entityType.SetFubenMiaoShuInfo(msgo);
            return true;
        }
        // Messages other than 7 go to the base handler.
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 副本描述状态机
/// </summary>
public class FuBenMiaoShu_Idle : State<FuBenMiaoShu>
{
    /// <summary>
    /// Shared singleton; the description data lives on the FuBenMiaoShu passed in.
    /// </summary>
    private static FuBenMiaoShu_Idle m_instance;

    public FuBenMiaoShu_Idle()
        : base()
    {

    }
    public static FuBenMiaoShu_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FuBenMiaoShu_Idle();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(FuBenMiaoShu entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(FuBenMiaoShu entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(FuBenMiaoShu entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(FuBenMiaoShu entityType, Telegram telegram)
    {
        // Idle handles no message itself; the monster description is shown only through the global
        // state.
        return base.OnMessage(entityType, telegram);
    }
}
