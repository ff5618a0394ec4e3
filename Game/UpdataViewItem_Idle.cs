/*
 * A state for an UpdataViewItem that adds no behaviour of its own: lifecycle calls and every
 * message go straight to the base State. Unlike UpdataViewItem_Global, it handles no message codes
 * itself. Instance() returns one lazily created shared object.
 */
using UnityEngine;

public class UpdataViewItem_Idle : State<UpdataViewItem>
{
    #region Singleton::构造函数
    private static UpdataViewItem_Idle m_instance;
    public UpdataViewItem_Idle()
    {

    }
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static UpdataViewItem_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new UpdataViewItem_Idle();
        }

        return m_instance;
    }
    #endregion

    public override void Enter(UpdataViewItem entityType)
    {
        base.Enter(entityType);

    }

    public override void Execute(UpdataViewItem entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(UpdataViewItem entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(UpdataViewItem entityType, Telegram telegram)
    {
        // Every telegram is passed to the base State unchanged, so this state handles no message
        // code itself.
        return base.OnMessage(entityType, telegram);
    }
}
