/// <summary>
/// A GamePay state that, when executed, calls PayTo360Server on the entity and then switches its
/// state machine to GamePay_Idle. Enter, Exit and OnMessage only pass through to
/// State&lt;GamePay&gt;, and one shared instance is built lazily by Instance().
/// </summary>
public class GamePay_360Pay : State<GamePay>
{
    private static GamePay_360Pay m_instance = null;
    public GamePay_360Pay()
    {

    }
    /// <summary>
    /// 传输对象
    /// </summary>
    public static GamePay_360Pay Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GamePay_360Pay();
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
       entityType.PayTo360Server();
       // The payment request is sent before the state change, and base.Execute still runs on this
       // instance afterward.
       entityType.GetFSM().ChangeState(GamePay_Idle.Instance());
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
        return base.OnMessage(entityType, telegram);
    }


}
