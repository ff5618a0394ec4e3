/*
 * Grain-market purchase entity with ID 215, driven by a state machine. Start sets the ID, installs
 * the global and idle states, registers with EntityManager and wires the two buttons. A button
 * press copies the amount chosen in FoodPriceChange and the current server price into
 * cmd_gr_foodbut, then switches to the send state. CmdToServer serialises that struct into a
 * SystemPackage with this entity's ID as the main command and dispatches it to network entity 1001
 * as message 2000. Replies reach HandleMessage and are handled by the state machine.
 */
using UnityEngine;

/// <summary>
/// 粮市买入粮草：普通买入（占今日限额）或黑市买入（两倍价钱，不占限额），数量取粮市（FoodPriceChange）的滑块
/// </summary>
public class FoodBuy : BaseGameEntity
{
    public FoodPriceChange food_price_change;
    public CMD_GR_FoodBuy cmd_gr_foodbut;
    public UIButton _foodBuy_btn;   //普通买入
    public UIButton _heiBuy_btn;    //黑市买入

    private StateMachine<FoodBuy> m_pStateMachine;

    void Start()
    {
        m_pStateMachine = new StateMachine<FoodBuy>(this);
        // SetID must come before RegisterEntity, which keys on ID(); otherwise the entity would be
        // stored under −1.
        SetID(215);
        m_pStateMachine.SetGlobalStateState(FoodBuy_Global.Instance());
        m_pStateMachine.SetCurrentState(FoodBuy_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        _foodBuy_btn.SetValueChangedDelegate(FoodBuyDelegate);
        _heiBuy_btn.SetValueChangedDelegate(HeiBuyDelegate);
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<FoodBuy> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    //普通买入
    public void FoodBuyDelegate(IUIObject obj)
    {
        Buy(food_price_change._foodPriceDate.Normal, (byte)FOOD_BUY_TEAM.NOMAL);
    }

    //黑市买入
    public void HeiBuyDelegate(IUIObject obj)
    {
        Buy(food_price_change._foodPriceDate.Hei, (byte)FOOD_BUY_TEAM.BMZ_FOOD);
    }

    /// <summary>
    /// 填好买入请求，发送状态发给服务器；结算在FoodBuy_Global按isBlackMarket取数量
    /// </summary>
    void Buy(int count, byte isBlackMarket)
    {
        UpdataeGameAudio(MUSIC.COMMON_GAME);
        cmd_gr_foodbut.dwFoodCnt = (uint)count;
        // The price comes from the latest server data, not from the UI.
        cmd_gr_foodbut.dwFoodPrice = GameDatas.tServerUserData.cmd_gr_foodPriceChange.dwFoodPrice;
        cmd_gr_foodbut.isBlackMarket = isBlackMarket;
        GetFSM().ChangeState(FoodBuy_Send.Instance());
    }

    public void CmdToServer(int m_wSubCode)
    {
        byte[] data = GameTools.StructToBytes(cmd_gr_foodbut);
        SystemPackage tdataPackage = new SystemPackage();
        tdataPackage.state = GameDatas.sGameState;
        tdataPackage.wMainCmdID = (ushort)ID();
        tdataPackage.wSubCmdID = (ushort)m_wSubCode;
        tdataPackage.wDataSize = (ushort)data.Length;
        tdataPackage.dataObj = data;
        MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, tdataPackage, null);
    }
}
