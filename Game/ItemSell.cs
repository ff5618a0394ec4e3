/*
 * Lets the player sell the selected bag item. A button press looks up the item's name and sale
 * price in a local SQLite table and shows a confirmation panel, and SendToData switches the state
 * machine to its send state. CmdToServer then packs the chosen bag position into a CMD_GR_ItemSell
 * struct and dispatches it to the server entity. cbItemPos carries the choice between these steps,
 * with -1 meaning no item is chosen.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class ItemSell : BaseGameEntity {

    public UIPanelManager _SkillLearnTwoEnter;

    public UIButton _enterButton;

    public SpriteText _enterText;

    public UIButton _Mai_Chu;

    public ItemSave _itemSave;

    //客户端传过去的结构体
    public CMD_GR_ItemSell mcmd_gr_ItemSell;
    //当前物品的Id
    [HideInInspector]
    public int cbItemPos;

    private StateMachine<ItemSell> m_pStateMachine;
    void Start()
    {
        // -1 is the no-selection value that itemSellDelegate checks before it indexes the item
        // list.
        cbItemPos = -1;
        m_pStateMachine = new StateMachine<ItemSell>( this );
        base.SetID( (int)ID_Manager.ID.CLU_TRANSACTION );
        m_pStateMachine.SetGlobalStateState( ItemSell_Global.Instance() );
        m_pStateMachine.SetCurrentState( ItemSell_Idle.Instance() );
        
        //在管理器中注册自己
        EntityManager.Instance().RegisterEntity( this );

        initDelegate();
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    /// <summary>
    /// /////////////出售物品代理二分类///////////
    /// </summary>
    private void initDelegate()
    {
        // The sell button starts hidden; only its click handler is wired here.
        _Mai_Chu.gameObject.SetActiveRecursively(false);
        _Mai_Chu.SetValueChangedDelegate(itemSellDelegate);
    }
    private void itemSellDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC24000);
        // The position is copied at click time, so later changes to the bag selection do not
        // change what CmdToServer sends unless this handler runs again.
        cbItemPos = _itemSave._slelect_itemPos;
        _itemSave.panelType = PanelType.PanelType_Sell;
        Debug.Log("卖出监听 物品的Id" + cbItemPos);
        if (cbItemPos == -1)
        {
            dialogue(100, "请选择一件需要卖出的物品");
            return;
        }
        // The bag position indexes the server-sent item list to get the item ID used as the table
        // key.
        int dwItemId = (int)GameDatas.tServerUserData.c_gr_iteminf[cbItemPos].dwItemId;
        SqliteTransaction sqliteTran = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(string.Format("SELECT Name, GainCost,SalePrice FROM DT_EqpmntInf WHERE ID = '{0}'", dwItemId));
        sqliteTran.Commit();

        string _text = string.Empty;
        string Name = string.Empty;
        while (reader.Read())
        {
            Name = reader.GetString(reader.GetOrdinal("Name"));
            string SalePrice = reader.GetString(reader.GetOrdinal("SalePrice"));
            string[] SalePrices = SalePrice.Split(',');
            // SalePrice is a comma-separated string and its second field is the silver amount
            // shown, e.g. "10,25" gives 25. If several rows match, the last one sets the text; if
            // none match, the text stays empty.
            int Money = int.Parse(SalePrices[1]);
            _text = "[#ff0000]卖出[#000000]" + Name + ",[#ff0000]获得[#000000]" + Money + "[#ff0000]银币,确认卖出吗?";

        }
        _enterText.Text = _text;
        _enterButton.Data = 3;
        _SkillLearnTwoEnter.BringIn("_LearnTwoPanel");
    }
    /// <summary>
    /// ///////////////OK选项///////////////
    /// </summary>
    public void SendToData()
    {
        GetFSM().ChangeState( ItemSell_Send.Instance() );
    }
    //返回状态机
    public StateMachine<ItemSell> GetFSM()
    {
        return m_pStateMachine;
    }
    //处理收到的消息
    public override bool HandleMessage( Telegram telegram )
    {
        return m_pStateMachine.HandleMessage( telegram );
    }
    //向服务器端发送消息
    public void CmdToServer(int m_wSubCode)
    {
        mcmd_gr_ItemSell = new CMD_GR_ItemSell();
        // The byte cast keeps only the low 8 bits of the position.
        mcmd_gr_ItemSell.cbItemPos = (byte)cbItemPos;
        byte[] sendMessage = GameTools.StructToBytes(mcmd_gr_ItemSell);

        SystemPackage PA = new SystemPackage();
        PA.state = GameDatas.sGameState;
        PA.wMainCmdID = (ushort)ID();
        PA.wSubCmdID = (ushort)m_wSubCode;
        PA.wDataSize = (ushort)sendMessage.Length;
        PA.dataObj = sendMessage;

        MessageDispatcher.Instance().DispatchMessage( 0.0f, ID(), 
            ((int)ID_Manager.ID.SERVER) ,2000, this, PA, null );

    }


}
