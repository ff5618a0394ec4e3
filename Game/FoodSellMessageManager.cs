/*
 * Handles the client side of selling food with the same Send, Idle and Global state pattern as the
 * food purchase. FoodSell_Send sends the sell request when the session is connected and moves to
 * FoodSell_Idle, which only defers to the base State. FoodSell_Global handles the server replies.
 * On success it removes food and adds silver in the view; it handles error codes 0 and 9; and on
 * timeout it caches the new price. Each handled reply closes the screen lock and returns true.
 */
using UnityEngine;

/// <summary>
/// Holds no per-entity data; only OnMessage has logic, and the other overrides defer to
/// State&lt;FoodSell&gt;.
/// </summary>
public class FoodSell_Global : State<FoodSell>
{
    //获得静态实例对象
    private static FoodSell_Global m_instance;
    public FoodSell_Global()
    {
    }
    //返回实例对象
    public static FoodSell_Global Instance()
    {
        // Created once on the first call and reused for every FoodSell entity.
        if (m_instance == null)
        {
            m_instance = new FoodSell_Global();
        }
        return m_instance;
    }
    public override void Enter(FoodSell entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FoodSell entityType)
    {
        base.Execute(entityType);
        //此状态会达到每帧执行一次状态的更新方法
    }

    public override void Exit(FoodSell entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FoodSell entityType, Telegram telegram)
    {
        // 10:任务属性  命令类型：100 粮食卖出成功
        if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODSELL_SUCCES)
        {
            int _foodNum = 0;
            int _goldNum = 0;
            // The quantity and the income are computed locally from the entity's price data; the
            // success telegram's payload is not read.
            _foodNum = entityType._food_price_change._foodPriceDate.Sell;
            // Food is removed before silver is added, each through a resource, operation and
            // amount array.
            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.FOOD, (int)OPT_TYPE.DEFRAYAL, _foodNum });
            // Income is rounded down: Sell = 200 at foodPrice 1.3 gives 260 silver, while Sell =
            // 150 at 1.25 gives 187.5, credited as 187.
            _goldNum = Mathf.FloorToInt(entityType._food_price_change._foodPriceDate.Sell * entityType._food_price_change.foodPrice);
            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.GOLD_COINS, (int)OPT_TYPE.OBTAIN, _goldNum });
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.TRADE,new int[1] {(int)REFURBISHITEM.UPDATE});
            entityType.dialogue(100, "成功卖出" + _foodNum + "粮草，获得" + _goldNum + "银币.");
            entityType.closeScreenLock();
            Debug.Log("粮草卖出成功 ");
            return true;
        }// 101:命令类型：卖粮失败    
        else if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODSELL_ERROR)    
        {
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            // Decodes the error struct from the raw bytes in the telegram's SystemPackage.
            CMD_GR_FoodSellError item = (CMD_GR_FoodSellError)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_FoodSellError));
            // Code 0 shows the quantity-error dialogue and code 9 only logs; any other code
            // reaches base.OnMessage.
            if (item.dwErrorCode == 0)
            {   //换购数量错误
                entityType.dialogue(100, "卖出失败,输入的粮食数量不正确!(少于100或大于用户现有粮草数).");
                Debug.Log("换购数量错误（少于100或大于用户现有粮草数）");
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
        else if (telegram.Msg == (int)QUEST_GR.SUB_GR_FOODSELL_TIMEOUT)
        {
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            CMD_GR_FoodSellTimeOut item = (CMD_GR_FoodSellTimeOut)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_FoodSellTimeOut));
            Debug.Log("当前粮价 " + item.price.dwFoodPrice);
            Debug.Log("下次趋势 " + item.price.isPriceUp);
            // Replaces the cached price record with the one from the packet, then refreshes the
            // trade view so it shows the new price.
            GameDatas.tServerUserData.cmd_gr_foodPriceChange = item.price;
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.TRADE,new int[1] {(int)REFURBISHITEM.UPDATE});
            entityType.closeScreenLock();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Entering this state sends the sell command once if the session is connected and then moves to
/// Idle; otherwise the machine stays here.
/// </summary>
public class FoodSell_Send : State<FoodSell>
{
    //获得静态实例对象
    private static FoodSell_Send m_instance;
    public FoodSell_Send()
    {
    }
    //返回实例对象
    public static FoodSell_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FoodSell_Send();
        }
        return m_instance;
    }
    public override void Enter(FoodSell entityType)
    {
        //如果服务器连接上了
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)CON_STATE.CON_STATE_OK)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // The command goes out before the state change, so Idle is entered only after sending.
            entityType.CmdToServer(1);
            entityType.GetFSM().ChangeState(FoodSell_Idle.Instance());
        }
        // Base Enter runs in both cases, after any switch to Idle.
        base.Enter(entityType);
    }

    public override void Execute(FoodSell entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FoodSell entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FoodSell entityType, Telegram telegram)
    {
        //此状态监听消息，然后分发给上层的结构执行
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Resting state after a request; all calls pass straight to State&lt;FoodSell&gt;.
/// </summary>
public class FoodSell_Idle : State<FoodSell>
{
    //获得静态实例对象
    private static FoodSell_Idle m_instance;
    public FoodSell_Idle()
    {
    }
    //返回实例对象
    public static FoodSell_Idle Instance()
    {
        // Created on the first call and then reused.
        if (m_instance == null)
        {
            m_instance = new FoodSell_Idle();
        }
        return m_instance;
    }
    public override void Enter(FoodSell entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FoodSell entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FoodSell entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(FoodSell entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
