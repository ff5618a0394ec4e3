/// <summary>
/// An empty FanPai state kept as a lazily created singleton. Enter, Execute, Exit and OnMessage
/// only defer to the base State, so a FanPai in this state gets nothing beyond the base behaviour.
/// </summary>
public class FanPai_Idle : State<FanPai>
{
    private static FanPai_Idle mInstance;

    public FanPai_Idle()
    {
 
    }

    public static FanPai_Idle Instance()
    {
        if (mInstance == null)
        {
            mInstance = new FanPai_Idle();
        }
        return mInstance;
    }


    public override void Enter(FanPai entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FanPai entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FanPai entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FanPai entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
