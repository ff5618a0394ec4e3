/// <summary>
/// Resting state of the GamePay machine, which GamePay_360Pay switches to right after sending a
/// payment. Every method only forwards to State&lt;GamePay&gt;, so this state adds no behaviour of
/// its own. One shared instance is created on the first call to Instance().
/// </summary>
public class GamePay_Idle : State<GamePay>
{
    private static GamePay_Idle m_instance = null;
    public GamePay_Idle()
    {

    }
    /// <summary>
    /// 传输对象
    /// </summary>
    public static GamePay_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GamePay_Idle();
        }
        return m_instance;
    }

    /// <summary>
    /// 当Enter之前执行
    /// </summary>
    public override void Enter(GamePay entityType)
    {
        base.Enter(entityType);
    }
    /// <summary>
    /// 执行执行状态的逻辑
    /// </summary>
    public override void Execute(GamePay entityType)
    {
        base.Execute(entityType);
    }
    /// <summary>
    /// 退出之前调用
    /// </summary>
    public override void Exit(GamePay entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 收到消息执行回调函数
    /// </summary>
    public override bool OnMessage(GamePay entityType, Telegram telegram)
    {
        // Messages arriving while idle are left entirely to the base class.
        return base.OnMessage(entityType, telegram);
    }
}
