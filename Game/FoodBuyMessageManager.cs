/*
 * Handles the client side of buying food through each FoodBuy entity's state machine, using three
 * shared state objects. FoodBuy_Send checks that the game session is connected when it is entered.
 * If it is, it sends the request and moves the machine to FoodBuy_Idle, which only defers to the
 * base State. FoodBuy_Global turns the server's reply telegrams into updates: on success it
 * charges silver and adds food in the view, on error it shows or logs a result chosen by error
 * code, and on timeout it stores the new price. Each handled reply calls closeScreenLock and
 * returns true.
 */
using UnityEngine;

/// <summary>
/// Holds no per-entity data, so one shared instance can serve every FoodBuy entity; the logic is in
/// OnMessage, while Enter, Execute and Exit only defer to State&lt;FoodBuy&gt;.
/// </summary>
public class FoodBuy_Global : State<FoodBuy>
{
    //获得静态实例对象
    private static FoodBuy_Global m_instance;
    public FoodBuy_Global()
    {
    }
    //返回实例对象
    public static FoodBuy_Global Instance()
    {
        // Creates the single instance on the first call; later calls return the same object.
        if (m_instance == null)
        {
            m_instance = new FoodBuy_Global();
        }
        return m_instance;
    }
    public override void Enter(FoodBuy entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FoodBuy entityType)
    {
        base.Execute(entityType);
        //此状态会达到每帧执行一次状态的更新方法
    }

    public override void Exit(FoodBuy entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true when the telegram is one of the three food-buy replies handled below, otherwise
    /// passes it on to base.OnMessage.
    /// </summary>
    public override bool OnMessage(FoodBuy entityType, Telegram telegram)
    {
        //监听消息事件
        Debug.Log("####################### " + telegram.Msg);

        // 10:任务属性  命令类型：100 粮食买入 成功
        if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODBUY_SUCCES)
        {
            int _foodNum = 0;
            int _goldNum = 0;
            // isBlackMarket selects the pricing: the normal group pays quantity times foodPrice,
            // and the black market pays twice that. Any other value matches neither case, so
            // nothing is charged or shown, but the lock is still closed and true is returned.
            switch (entityType.cmd_gr_foodbut.isBlackMarket)
            {
                case (int)FOOD_BUY_TEAM.NOMAL://普通集团
                    _foodNum = entityType.food_price_change._foodPriceDate.Normal;
                    // FloorToInt rounds the cost down; for example, Normal = 333 at foodPrice 1.5
                    // gives 499.5, charged as 499 silver.
                    _goldNum = Mathf.FloorToInt(entityType.food_price_change._foodPriceDate.Normal * entityType.food_price_change.foodPrice);
                    // Each array is resource, operation and amount: silver is spent first, then
                    // food is gained in the user view.
                    entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.GOLD_COINS, (int)OPT_TYPE.DEFRAYAL, _goldNum });
                    entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.FOOD, (int)OPT_TYPE.OBTAIN, _foodNum });
                    // Adds the bought food to the cached food count held in GameDatas.
                    GameDatas.tServerUserData.cmd_gr_foodPriceChange.dwFoodCnt += (uint)_foodNum;
                    // Refreshes the trade view after the user values change, so it reflects the
                    // new totals.
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.TRADE,new int[1] {(int)REFURBISHITEM.UPDATE});
                    entityType.dialogue(100, "成功买入" + _foodNum + "粮草,花费" + _goldNum + "银币");
                    Debug.Log("普通买入：" + _foodNum + "  粮草花费银币：" + _goldNum);
                    break;

                case (int)FOOD_BUY_TEAM.BMZ_FOOD://黑市
                    _foodNum = entityType.food_price_change._foodPriceDate.Hei;
                    // The black-market cost is doubled: Hei = 300 at foodPrice 0.75 gives 300 ×
                    // 0.75 × 2 = 450 silver.
                    _goldNum = Mathf.FloorToInt(entityType.food_price_change._foodPriceDate.Hei * entityType.food_price_change.foodPrice * 2);
                    entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.GOLD_COINS, (int)OPT_TYPE.DEFRAYAL, _goldNum });
                    entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.FOOD, (int)OPT_TYPE.OBTAIN, _foodNum });
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.TRADE,new int[1] {(int)REFURBISHITEM.UPDATE});
                    entityType.dialogue(100, "成功买入" + _foodNum + "粮草,花费" + _goldNum + "银币.");
                    Debug.Log("黑市买入：" + _foodNum + "  粮草花费银币：" + _goldNum);
                    break;
            }
            Debug.Log("粮草买入成功  ");
            entityType.closeScreenLock();
            return true;
        }// 101:命令类型：换购失败  
        else if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODBUY_ERROR)
        {
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            // Decodes the error struct from the raw packet bytes carried in the telegram's
            // SystemPackage.
            CMD_GR_FoodBuyError item = (CMD_GR_FoodBuyError)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_FoodBuyError));
            // Codes 0, 1 and 3 show a dialogue and codes 4 and 9 only log; any other code leaves
            // this chain and reaches base.OnMessage.
            if (item.dwErrorCode == 0)
            {   //换购数量错误
                Debug.Log("换购数量错误（少于100或大于粮仓上限）");
                entityType.dialogue(100, "购买数量错误,请重新购买!(少于100或大于粮仓上限).");
                entityType.closeScreenLock();
                return true;
            }
            else if (item.dwErrorCode == 1)
            {   //银币不足
                entityType.dialogue(100, "银币不足!");
                entityType.closeScreenLock();
                Debug.Log("银币不足");
                return true;
            }
            else if (item.dwErrorCode == 3)
            {   //限额不足
                entityType.dialogue(100, "今日粮食上限交易量不足,请升级市场,或采用黑市购买!.");
                entityType.closeScreenLock();
                Debug.Log("限额不足");
                return true;
            }
            else if (item.dwErrorCode == 4)
            {   //数据库中不存在玩家的市场等级对应数据
                Debug.Log("数据库中不存在玩家的市场等级对应数据");
                entityType.closeScreenLock();
                return true;
            }
            else if (item.dwErrorCode == 9)
            {   //其它错误
                Debug.Log("其它错误");
                entityType.closeScreenLock();
                return true;
            }
        }// 102:命令类型：换购时间到
        else if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODBUY_TIMEOUT)
        {
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            // The timeout packet carries a fresh price record.
            CMD_GR_FoodBuyTimeOut item = (CMD_GR_FoodBuyTimeOut)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_FoodBuyTimeOut));

            Debug.Log("当前粮价 " + item.price.dwFoodPrice);
            Debug.Log("下次趋势 " + item.price.isPriceUp);
            // Replaces the cached price record before the trade view is refreshed, so the view
            // reads the new price.
            GameDatas.tServerUserData.cmd_gr_foodPriceChange = item.price;
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.TRADE,new int[1] {(int)REFURBISHITEM.UPDATE});
            entityType.closeScreenLock();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Sending state: its Enter does all the work, so entering this state is what issues a buy request.
/// </summary>
public class FoodBuy_Send : State<FoodBuy>
{
    //获得静态实例对象
    private static FoodBuy_Send m_instance;
    public FoodBuy_Send()
    {
    }
    //返回实例对象
    public static FoodBuy_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FoodBuy_Send();
        }
        return m_instance;
    }
    public override void Enter(FoodBuy entityType)
    {
        //如果服务器连接上了
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)CON_STATE.CON_STATE_OK)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // Sends the buy command and then switches to Idle. If the session is not connected,
            // neither happens and the machine stays in this state.
            entityType.CmdToServer(1);
            entityType.GetFSM().ChangeState(FoodBuy_Idle.Instance());
        }
        // Runs whether or not the request was sent, and after any switch to Idle.
        base.Enter(entityType);
    }

    public override void Execute(FoodBuy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FoodBuy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FoodBuy entityType, Telegram telegram)
    {
        //此状态监听消息，然后分发给上层的结构执行
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Resting state after a request; every call passes straight to State&lt;FoodBuy&gt;.
/// </summary>
public class FoodBuy_Idle : State<FoodBuy>
{
    //获得静态实例对象
    private static FoodBuy_Idle m_instance;
    public FoodBuy_Idle()
    {
    }
    //返回实例对象
    public static FoodBuy_Idle Instance()
    {
        // Created once on the first call and reused afterwards.
        if (m_instance == null)
        {
            m_instance = new FoodBuy_Idle();
        }
        return m_instance;
    }
    public override void Enter(FoodBuy entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FoodBuy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FoodBuy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FoodBuy entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
