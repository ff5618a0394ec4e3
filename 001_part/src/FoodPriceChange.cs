using UnityEngine;
public class FoodPriceChange_Global : State<FoodPriceChange>
{
    private static FoodPriceChange_Global m_instance;
    public FoodPriceChange_Global() { }
    public static FoodPriceChange_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FoodPriceChange_Global();
        }
        return m_instance;
    }
    public override void Enter(FoodPriceChange entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(FoodPriceChange entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(FoodPriceChange entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(FoodPriceChange entityType, Telegram telegram)
    {

        // Message 100 carries the new food price in the package bytes, which are parsed into the
        // struct.
        if (telegram.Msg == 100)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            CMD_GR_FoodPriceChange foodPriceChange = (CMD_GR_FoodPriceChange)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_FoodPriceChange));
            // The new empty struct is overwritten on the next line, so only the parsed value is
            // kept.
            GameDatas.tServerUserData.cmd_gr_foodPriceChange = new CMD_GR_FoodPriceChange();
            GameDatas.tServerUserData.cmd_gr_foodPriceChange = foodPriceChange;
            Debug.Log("粮价更改成功");
            Debug.Log("当前粮价 " + GameDatas.tServerUserData.cmd_gr_foodPriceChange.dwFoodPrice);
            Debug.Log("限额     " + GameDatas.tServerUserData.cmd_gr_foodPriceChange.dwFoodCnt);
            Debug.Log("下次趋势 " + GameDatas.tServerUserData.cmd_gr_foodPriceChange.isPriceUp);
            // Refreshes the food-price view once the data is stored; returning true marks the
            // message as handled.
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.GO_TO_FOODPRICECHG, new int[] { 28 });
            return true;
        }
        // Message 101 only unlocks the screen and then falls through to the base handler instead
        // of returning true.
        if (telegram.Msg == 101)
        {
            entityType.closeScreenLock();
            Debug.Log("粮价更改失败");
        }
        return base.OnMessage(entityType, telegram);
    }
}
//发送状态
public class FoodPriceChange_Send : State<FoodPriceChange>
{
    private static FoodPriceChange_Send m_instance;
    public FoodPriceChange_Send() { }
    public static FoodPriceChange_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FoodPriceChange_Send();
        }
        return m_instance;
    }
    public override void Enter(FoodPriceChange entityType)
    {
        // Sends only when the session state equals 4; otherwise nothing is sent and the machine
        // stays in Send.
        if (SessionPool.GetClientState(GameDatas.sGameState) == 4)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1);
            // Moves to Idle straight after the send, so the reply is handled by the global state's
            // OnMessage.
            entityType.GetFSM().ChangeState(FoodPriceChange_Idle.Instance());
        }
        base.Enter(entityType);
    }
    public override void Execute(FoodPriceChange entityType)
    {
        base.Execute(entityType);

    }
    public override void Exit(FoodPriceChange entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(FoodPriceChange entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
//空闲状态
public class FoodPriceChange_Idle : State<FoodPriceChange>
{
    private static FoodPriceChange_Idle m_instance;
    public FoodPriceChange_Idle() { }
    public static FoodPriceChange_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FoodPriceChange_Idle();
        }
        return m_instance;
    }
    public override void Enter(FoodPriceChange entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(FoodPriceChange entityType)
    {
        base.Execute(entityType);

    }
    public override void Exit(FoodPriceChange entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(FoodPriceChange entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

public class FoodPriceChange : BaseGameEntity
{
}
