/*
 * Sells food to the server from a panel entity. Start builds a state machine with a global and an
 * idle state, registers the entity with EntityManager under the food-sell navigation ID, and wires
 * the sell button to ItemSellDelegate. The button handler checks a minimum amount, fills
 * cmd_gr_FoodSell from the price-change component and the server's current price, and CmdToServer
 * packs that command into a SystemPackage dispatched as a bag message. Update and HandleMessage
 * forward to the state machine.
 */
using UnityEngine;

public class FoodSell : BaseGameEntity
{
    public FoodPriceChange _food_price_change;
    public CMD_GR_FoodSell cmd_gr_FoodSell;
    public UIButton _foodSell_btn;

    private StateMachine<FoodSell> m_pStateMachine;
    void Start()
    {
        // Update and HandleMessage both forward to this machine, so it is created here before the
        // entity is registered to receive messages.
        m_pStateMachine = new StateMachine<FoodSell>(this);
        SetID((int)NAVIGATIONMENTITYID.NAVIGATION_FOOD_SELL);
        m_pStateMachine.SetGlobalStateState(FoodSell_Global.Instance());
        m_pStateMachine.SetCurrentState(FoodSell_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        initDelegate();
    }

    public void initDelegate()
    {
        _foodSell_btn.SetValueChangedDelegate(ItemSellDelegate);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    /// <summary>
    /// 获取状态机
    /// </summary>
    /// <returns></returns>
    public StateMachine<FoodSell> GetFSM()
    {
        return m_pStateMachine;
    }

    /// <summary>
    /// 物品处理消息
    /// </summary>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }


    /// <summary>
    /// 粮草卖出确认发送协议
    /// </summary>
    /// <param name="obj"></param>
    public void ItemSellDelegate(IUIObject obj)
    {
        //声音
        UpdataeGameAudio(MUSIC.COMMON_GAME);
        // The sellable amount is food held above dwMaxHp, so 350 food with 300 max gives 50, which
        // is refused below.
        int limitNum = (int)(GameDatas.tServerUserData.c_gr_l.dwFoods - GameDatas.tServerUserData.c_gr_l.dwMaxHp);
        if (limitNum < 100)
        {
            dialogue(100, "卖出粮草最低不能小于100粮草");
            return;
        }
        FoodPrice pdata = _food_price_change._foodPriceDate;
        // The quantity comes from the price-change panel's Sell value and the price from the
        // latest server price-change data, so both must be filled before the button is pressed.
        cmd_gr_FoodSell.dwFoodCnt = (uint)pdata.Sell;
        cmd_gr_FoodSell.dwFoodPrice = GameDatas.tServerUserData.cmd_gr_foodPriceChange.dwFoodPrice;
        CmdToServer((int)SUBCMD.SUB_GR_FOOD_SELL);
    }


    /// <summary>
    /// 发送请求
    /// </summary>
    /// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        //期望发送到服务器的数据
        CMD_GR_FoodSell tdata = cmd_gr_FoodSell;
        //将本地数据结构 转换成 字节数组
        byte[] data = GameTools.StructToBytes(tdata);
        //数据包
        SystemPackage tdataPackage = new SystemPackage();
        tdataPackage.state = GameDatas.sGameState;
        // The main command is this entity's navigation ID and the sub command is the caller's
        // code, such as SUB_GR_FOOD_SELL.
        tdataPackage.wMainCmdID = (ushort)ID();
        tdataPackage.wSubCmdID = (ushort)m_wSubCode;
        tdataPackage.wDataSize = (ushort)data.Length;
        tdataPackage.dataObj = data;
        //发送
        MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)MESSAGE_TYPE.Msg_Package, (int)MESSAGE_TYPE.MSG_GR_BAG, this, tdataPackage);
    }
}
