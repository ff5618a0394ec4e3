/*
 * Lets the player repair a damaged equipment piece. Any of three buttons reads the selected bag
 * slot and item ID, checks the local SQLite equipment table and shows a confirm dialog with a
 * silver cost. Confirming calls SendData, which switches the state machine to its send state, and
 * CmdToServer packs dwEquipId and cbBagIndex into a CMD_GR_Repair struct for the server entity.
 * Both fields start at -1 and hold the last selection between the click and the send.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class RepairEquip : BaseGameEntity {

    public UIButton _ShowDiaEnterButton;

    public SpriteText _ShowDiaText;

    public UIButton _Repait_Equip_Btn;

    public UIButton _Doff_Repair_Btn;

    public UIButton _Wear_Repair_Btn;

    public int currentBtnType;
    /// <summary>
    /// 装备ID
    /// </summary>
    public int dwEquipId;

    /// <summary>
    /// 装备索引
    /// </summary>
    public int cbBagIndex;
    public ItemSave _itemSave;

    private StateMachine<RepairEquip> m_pStateMachine;

	// Use this for initialization
	void Start ()
    {
        dwEquipId = -1;
        cbBagIndex = -1;
        m_pStateMachine = new StateMachine<RepairEquip>(this);
        base.SetID((int)ID_Manager.ID.CLU_RE_EQUIP);
        m_pStateMachine.SetGlobalStateState(RepairEquip_Global.Instance());
        m_pStateMachine.SetCurrentState(RepairEquip_Idle.Instance());

        //在管理器中注册自己
        EntityManager.Instance().RegisterEntity(this);
        initDelegate();
	}

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    //返回状态机
    public StateMachine<RepairEquip> GetFSM()
    {
        return m_pStateMachine;
    }
    /// <summary>
    /// 初始化代理
    /// </summary>
    public void initDelegate()
    {
        // All three buttons share one handler; the REPAIRE_BTN_TYPE value stored in each button's
        // Data is how the handler tells them apart.
        _Repait_Equip_Btn.SetValueChangedDelegate(RepairEquipDelegate);
        _Repait_Equip_Btn.Data = REPAIRE_BTN_TYPE.ITEM;

        _Doff_Repair_Btn.SetValueChangedDelegate(RepairEquipDelegate);
        _Doff_Repair_Btn.Data = REPAIRE_BTN_TYPE.DOFF;

        _Wear_Repair_Btn.SetValueChangedDelegate(RepairEquipDelegate);
        _Wear_Repair_Btn.Data = REPAIRE_BTN_TYPE.WEAR;
    }
    /// <summary>
    /// ///////////////OK选项///////////////
    /// </summary>
    public void SendData(IUIObject obj)
    {
        GetFSM().ChangeState(RepairEquip_Send.Instance());
    }

    public void RepairEquipDelegate(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.MUSIC24000);
        UIButton btn = (UIButton)obj;

        // Data holds the REPAIRE_BTN_TYPE value set in initDelegate, kept here as an int.
        currentBtnType = (int)btn.Data;
        cbBagIndex = _itemSave._slelect_itemPos;
        dwEquipId = _itemSave._slelect_itemId;
        Debug.Log(cbBagIndex + " " + dwEquipId);
        // The early return happens only when both the slot and the ID are -1.
        if (cbBagIndex == -1 && dwEquipId == -1)
        {
            dialogue(100, "请选择一件要修理的装备");
            return;
        }
        int Level = 0;
        string Name = string.Empty;
        int Durability = 0;
        int CurrentDurability = GameDatas.tServerUserData.c_gr_iteminf[cbBagIndex].wDurability;

        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(
            string.Format(
            "SELECT Name,Type,Durability,Level FROM DT_EqpmntInf WHERE ID ='{0}'", dwEquipId));
        int Type = 0;
        // If several rows match, the last one wins; if none match, Type, Durability and Level stay
        // 0, so with a current durability of 0 or more the no-damage branch below is taken.
        while (reader.Read())
        {
            Name = reader.GetString(reader.GetOrdinal("Name"));
            Type = reader.GetInt32(reader.GetOrdinal("Type"));
            Durability = reader.GetInt32(reader.GetOrdinal("Durability"));
            Level = reader.GetInt32(reader.GetOrdinal("Level"));
        }
        if (Type == (int)TYPE_ID_MANAGER.ITEM)
        {
            dialogue(100, "该物品不需要修理");
            return;
        }
        if (CurrentDurability >= Durability)
        {
            dialogue(100, "装备没有损坏,无需修理!");
            return;
        }
        
        // Cost is level times missing durability, e.g. Level 3, Durability 100 and current 60 give
        // 3 * 40 = 120 silver.
        int China = Level * (Durability - CurrentDurability);

        // The confirm button is bound to SendData at dialog time, so confirming leads to the
        // repair send state.
        _ShowDiaEnterButton.SetValueChangedDelegate(SendData);
        _ShowDiaText.Text = "[#ff0000]修理[#000000]" + Name + "[#ff0000],消耗[#000000]" + China + "[#ff0000]银币,确认修理吗?";


        // The bring-in map must be built before ViewNavigation reads _BringIn.
        initNavigationArray();
        ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, _BringIn);

        Debug.Log(cbBagIndex + " " + dwEquipId);

    }
    //处理收到的消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    //向服务器端发送消息
    public void CmdToServer(int m_wSubCode)
    {
        CMD_GR_Repair cmd_gr_repair = new CMD_GR_Repair();
        Debug.Log("dwEquipId "+dwEquipId+" cbBagIndex "+cbBagIndex);
        // The uint cast keeps the bit pattern of dwEquipId, and the byte cast keeps only the low 8
        // bits of cbBagIndex.
        cmd_gr_repair.dwEquipId = (uint)dwEquipId;
        cmd_gr_repair.cbBagIndex = (byte)cbBagIndex;
        byte[] sendMessage = GameTools.StructToBytes(cmd_gr_repair);

        SystemPackage PA = new SystemPackage();
        PA.state = GameDatas.sGameState;
        PA.wMainCmdID = (ushort)ID();
        PA.wSubCmdID = (ushort)m_wSubCode;
        PA.wDataSize = (ushort)sendMessage.Length;
        PA.dataObj = sendMessage;

        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(),
            ((int)ID_Manager.ID.SERVER), 2000, this, PA, null);
    }

    #region 重载方法

    public void initNavigationArray()
    {
        // Key 0 maps to an array holding only the SALE panel; this method only builds the data,
        // and the caller triggers the bring-in.
        BringInPkg = new int[] { (int)DIE_JIA_PANEL.SALE };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
    }
    public void initBackNaviGationArray()
    {
        // Unlike initNavigationArray, this builds the dismiss map for the SALE panel and also
        // triggers the dismiss itself.
        DissMissPkg = new int[] { (int)DIE_JIA_PANEL.SALE };
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        ViewNavigation(NAVIGATION_MESSAGE.DISSMISS, _DissMiss);
    }

    #endregion
}
