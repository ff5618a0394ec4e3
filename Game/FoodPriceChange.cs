/*
 * A food-market panel runs on a state machine. PriceChangeDelegate locks the screen, builds the
 * navigation tables and enters the Send state, whose Enter sends subcommand 1 and drops back to
 * Idle. The server's reply reaches the global state through HandleMessage: code 100 stores the
 * parsed price and asks for panel 28 to be refreshed, while code 101 unlocks the screen.
 * ViewUpdateSave combines the stored price with market-level limits from SQLite to set three
 * slider maxima. SliderDelegate then turns slider positions into the quantities kept in
 * _foodPriceDate.
 */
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
    /// <summary>
    /// Handles the two server reply codes, 100 and 101; any other code goes straight to the base.
    /// </summary>
    public override bool OnMessage(FoodPriceChange entityType, Telegram telegram)
    {

        // Message 100 carries the new food price in the package bytes, which are parsed into the
        // struct.
        if (telegram.Msg == 100)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            // The explicit cast of _BehaObj throws if the telegram carries anything other than a
            // SystemPackage.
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
        // For code 101 and for unknown codes, the result is whatever the base returns.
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
            // Sends an empty request with subcommand 1; the price itself comes back later as
            // message 100.
            entityType.CmdToServer(1);
            // Moves to Idle straight after the send, so the reply is handled by the global state's
            // OnMessage.
            entityType.GetFSM().ChangeState(FoodPriceChange_Idle.Instance());
        }
        // ChangeState has already run by this point, so base.Enter runs while the machine is in
        // Idle.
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

/// <summary>
/// 粮市：向服务器请求当前粮价，显示粮价、趋势、今日买入限额，滑块选择普通买入、黑市买入和卖出的粮草数量
/// （FoodBuy和FoodSell按这里的数量和粮价交易）
/// </summary>
public class FoodPriceChange : BaseGameEntity
{
    /// <summary>
    /// Built in Start; HandleMessage and Update dereference it, so neither may run before Start.
    /// </summary>
    private StateMachine<FoodPriceChange> m_pStateMachine;
    //普通买入，黑市买入，卖出的数量
    [HideInInspector]
    public FoodPrice _foodPriceDate;
    //粮价：每份粮草多少银币
    [HideInInspector]
    public float foodPrice;

    public SpriteText _price_Text;//当前粮价
    public SpriteText _trend_Text;//下次趋势
    public SpriteText _limit_Text;//今日已买/买入上限
    public UISlider _normal_Slider;//普通买入
    public SpriteText _normal_Text;
    public UISlider _hei_Slider;//黑市买入
    public SpriteText _hei_Text;
    public UISlider _sell_Slider;//卖出
    public SpriteText _sell_Text;
    //三个滑块的最大数量
    int normalMax;
    int heiMax;
    int sellMax;

    void Start()
    {
        m_pStateMachine = new StateMachine<FoodPriceChange>(this);
        // CmdToServer uses ID() both as the main command ID and as the sender of the dispatch.
        SetID(214);
        m_pStateMachine.SetGlobalStateState(FoodPriceChange_Global.Instance());
        m_pStateMachine.SetCurrentState(FoodPriceChange_Idle.Instance());
        // Registration comes after the machine and its states are set, so a telegram routed here
        // finds a working machine.
        EntityManager.Instance().RegisterEntity(this);
        // All three sliders share one delegate that recomputes every quantity and label, whichever
        // slider moved.
        _normal_Slider.SetValueChangedDelegate(SliderDelegate);
        _hei_Slider.SetValueChangedDelegate(SliderDelegate);
        _sell_Slider.SetValueChangedDelegate(SliderDelegate);
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<FoodPriceChange> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 粮价返回（消息100）：显示粮市并打开面板
    /// </summary>
    public void ViewUpdate()
    {
        // Refreshes the data and labels first, then swaps panels, and unlocks the screen only at
        // the end.
        ViewUpdateSave();
        // These calls use the dictionaries filled by initNavigationArray, which
        // PriceChangeDelegate runs before sending the request.
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISSMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGIN, _BringIn);
        closeScreenLock();
    }

    /// <summary>
    /// 买卖以后刷新：粮价，限额和可以交易的数量，滑块回到0
    /// </summary>
    public void ViewUpdateSave()
    {
        CMD_GR_FoodPriceChange price = GameDatas.tServerUserData.cmd_gr_foodPriceChange;
        //dwFoodPrice是百分之一银币
        foodPrice = price.dwFoodPrice / 100f;
        int purchaseLimit = 0;
        int amountLimit = 0;
        Mono.Data.Sqlite.SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
        // The row is chosen by market level. If several rows match, the last one read wins; if
        // none match, both limits stay 0, so every buy maximum is 0.
        Mono.Data.Sqlite.SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_MarketInf WHERE Level = '" + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel + "'");
        tr.Commit();
        while (reader.Read())
        {
            purchaseLimit = reader.GetInt32(reader.GetOrdinal("PurchaseLimit"));
            amountLimit = reader.GetInt32(reader.GetOrdinal("AmountLimit"));
        }
        int foods = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        //买入不能超过粮仓上限，普通买入还不能超过今天剩下的限额，黑市没有限额
        heiMax = Mathf.Max(0, amountLimit - foods);
        normalMax = Mathf.Min(heiMax, Mathf.Max(0, purchaseLimit - (int)price.dwFoodCnt));
        //只能卖出血量以外的粮草
        sellMax = Mathf.Max(0, foods - (int)GameDatas.tServerUserData.c_gr_l.dwMaxHp);

        _price_Text.Text = "[#663300]当前粮价: " + foodPrice;
        // Any nonzero isPriceUp counts as a rise; only 0 shows a fall.
        _trend_Text.Text = price.isPriceUp != 0 ? "[#ff0000]下次趋势: 上涨" : "[#00ff00]下次趋势: 下跌";
        _limit_Text.Text = "[#663300]今日买入: " + price.dwFoodCnt + "/" + purchaseLimit;
        _normal_Slider.Value = 0;
        _hei_Slider.Value = 0;
        _sell_Slider.Value = 0;
        // Called directly with null so the quantity labels show 0/max right after the sliders are
        // reset.
        SliderDelegate(null);
    }

    /// <summary>
    /// 滑块改变：数量 = 最大数量 × 滑块值（向下取整）
    /// </summary>
    public void SliderDelegate(IUIObject obj)
    {
        // Worked example: normalMax 150 with a slider value of 0.33 gives 49.5, which floors to
        // 49, so the quantity never exceeds max times the slider value.
        _foodPriceDate.Normal = Mathf.FloorToInt(normalMax * _normal_Slider.Value);
        _foodPriceDate.Hei = Mathf.FloorToInt(heiMax * _hei_Slider.Value);
        _foodPriceDate.Sell = Mathf.FloorToInt(sellMax * _sell_Slider.Value);
        _normal_Text.Text = _foodPriceDate.Normal + "/" + normalMax;
        _hei_Text.Text = _foodPriceDate.Hei + "/" + heiMax;
        _sell_Text.Text = _foodPriceDate.Sell + "/" + sellMax;
    }

    /// <summary>
    /// 打开粮市（集市的粮市按钮，征战里补血）：请求当前粮价
    /// </summary>
    public void PriceChangeDelegate(IUIObject obj = null)
    {
        // The screen stays locked until ViewUpdate or a code 101 reply calls closeScreenLock.
        openScreenLock();
        // Rebuilds the navigation tables before the request so that they are ready when the reply
        // triggers the panel swap.
        initNavigationArray();
        // Entering Send is what issues the request, since Send.Enter does the sending.
        GetFSM().ChangeState(FoodPriceChange_Send.Instance());
    }

    public void CmdToServer(int m_wSubCode)
    {
        // The payload is empty, so wDataSize is 0 and only the command IDs carry meaning.
        byte[] myData = new byte[] { };
        SystemPackage pkg = new SystemPackage();
        pkg.state = GameDatas.sGameState;
        pkg.wMainCmdID = (ushort)ID();
        pkg.wSubCmdID = (ushort)m_wSubCode;
        pkg.wDataSize = (ushort)myData.Length;
        pkg.dataObj = myData;
        // Dispatched with zero delay, this entity's ID as sender, and the package as the attached
        // object.
        MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, pkg, null);
    }

    //粮市面板28（UpdataViewItem {28}），和祭坛Convm一样从建筑面板2切换过来
    public void initNavigationArray()
    {
        // Each navigation dictionary holds one entry under key 0, pointing to the panel list built
        // just above it.
        BringInPkg = new int[] { 28, 14, 13 };
        DissMissPkg = new int[] { 2 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
}
