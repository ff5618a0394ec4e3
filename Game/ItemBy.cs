/*
 * Runs a shop purchase panel as a state-machine entity. Start tags three buy buttons with the
 * codes 996, 997 and 998 so they share ItemByDelegate. Selecting an item through
 * ShengWangBuyItemDelegate copies the button's int[] data into delegateData and dwItemId and
 * refreshes the equipment preview. ItemByDelegate checks the requirement matching the pressed
 * button, either reputation, shop level or office rank, builds the confirmation text from
 * DT_EqpmntInf and shows the dialog. Confirming switches the state machine to ItemBy_Send, and
 * CmdToServer sends dwItemId in a CMD_GR_ItemBuy package.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class ItemBy : BaseGameEntity
{
    public UIButton _ShowDiaEnterButton;  //物品购买弹出框,确认按钮
    public SpriteText _ShowDiaText;       //物品购买弹出框,确认Text
    public UIButton _GlorysBuyBtn;        //使用官职购买物品按钮
    public UIButton _Sheng_Wang_Buy_Btn;  //使用声望购买物品按钮
    public UIButton _Shop_Buy_Btn;        //使用商店等级购买物品按钮
    /// <summary>
    /// Both -1 and 0 mean no item is selected, and both delegates check for either value.
    /// </summary>
    public int dwItemId;  //购买物品的ID
    private StateMachine<ItemBy> m_pStateMachine;
    public SetContinatMul _SetContinatMul;  //购买倍数类
    /// <summary>
    /// Holds the selected item's five values: slot 1 is the item ID, slot 2 the reputation flag,
    /// slot 3 the required reputation and slot 4 the faction index.
    /// </summary>
    public int[] delegateData;
    public UpdateEquipAttribute _updateEquipAttribute;  //装备属性对比类
    void Start()
    {
        dwItemId = -1;  //默认为-1
        m_pStateMachine = new StateMachine<ItemBy>(this);
        SetID((int)NAVIGATIONMENTITYID.NAVIGATION_BUY_ITEM);
        m_pStateMachine.SetGlobalStateState(ItemBy_Global.Instance());
        m_pStateMachine.SetCurrentState(ItemBy_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        // ItemByDelegate casts Data back to int and switches on these codes to choose which
        // requirement to check.
        _Sheng_Wang_Buy_Btn.Data = 996;
        _Sheng_Wang_Buy_Btn.SetValueChangedDelegate(ItemByDelegate);
        _Shop_Buy_Btn.Data = 997;
        _Shop_Buy_Btn.SetValueChangedDelegate(ItemByDelegate);
        _GlorysBuyBtn.Data = 998;
        _GlorysBuyBtn.SetValueChangedDelegate(ItemByDelegate);
        delegateData = new int[] { 0, 0, 0, 0, 0 };
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    /// <summary>
    /// 使用声望购买物品委托
    /// </summary>
    /// <param name="obj"></param>
    public void ShengWangBuyItemDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (obj as UIRadioBtn);
        if (btn.Value == true)
        {
            //声音
            UpdataeGameAudio(MUSIC.COMMON_GAME);
            // Data must be an int[] of at least five elements, because ItemByDelegate later reads
            // delegateData[4].
            delegateData = (int[])btn.Data;
            dwItemId = delegateData[1];
            Debug.Log("dwitem " + dwItemId);
            GameTools.DoAnimation(btn.gameObject, 1, 0);
            // With no item the preview is reset by passing -1 for both image and attributes.
            if (dwItemId == 0 || dwItemId == -1)
            {
                _updateEquipAttribute.UpdateImage(-1);
                _updateEquipAttribute.UpdateAttribute(-1, -1, _SetContinatMul, true); //如果未找到，则默认为第一次更新
            }
            else
            {
                _updateEquipAttribute.UpdateImage(dwItemId);
                _updateEquipAttribute.UpdateAttribute(dwItemId, -1, _SetContinatMul, true); //如果未找到，则默认为第一次更新
            }
        }
    }


    /// <summary>
    /// 获取状态机
    /// </summary>
    /// <returns></returns>
    public StateMachine<ItemBy> GetFSM()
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
    /// 确认购买物品
    /// </summary>
    /// <param name="obj"></param>
    public void itemEnterDelegate(IUIObject obj)
    {
        GetFSM().ChangeState(ItemBy_Send.Instance());
    }

    /// <summary>
    /// 物品购买所需各种条件
    /// </summary>
    /// <param name="obj"></param>
    public void ItemByDelegate(IUIObject obj)
    {
        //声音
        UpdataeGameAudio(MUSIC.COMMON_GAME);
        UIButton btn = (obj as UIButton);
        // The cast needs Data to hold a boxed int, which Start sets for all three buy buttons.
        int ntype = (int)btn.Data;

        if (dwItemId == -1 || dwItemId == 0)
        {
            dialogue(100, "请选择一件需要购买的物品");
            return;
        }
        // The confirm button is rebound on every press, so only itemEnterDelegate runs when the
        // user confirms.
        _ShowDiaEnterButton.SetValueChangedDelegate(itemEnterDelegate);  //当服务器返回允许购买时就向服务器发送协议

        switch (ntype)
        {
            //声望
            case 996:
                int dwItemIdCheck = delegateData[2];
                // A value of -111 marks an unmet reputation requirement. Slot 4 then selects the
                // faction name and slot 3 gives the amount shown. An index outside 0 to 6 leaves
                // the name empty.
                if (dwItemIdCheck == -111)
                {
                    string tDismsgId = string.Empty;
                    switch (delegateData[4])
                    {
                        case 0: tDismsgId = "魏国"; break;
                        case 1: tDismsgId = "蜀国"; break;
                        case 2: tDismsgId = "吴国"; break;
                        case 3: tDismsgId = "皇族守卫"; break;
                        case 4: tDismsgId = "西域"; break;
                        case 5: tDismsgId = "仙道酬勤"; break;
                        case 6: tDismsgId = "隐蔽居士"; break;
                        default: break;
                    }
                    dialogue(100, "购买该物品所需要(" + tDismsgId + ")的声望达到(" + delegateData[3] + ")");
                    return;
                }
                break;
            //商店等级
            case 997:
                if (!SystemShop.IsBuyEquip(dwItemId))
                {
                    // When several rows match, the last row's CharacterLevel wins. With no rows
                    // the message shows level 0.
                    SqliteDataReader player = ClientSqllite.db.ExecuteQuery("SELECT CharacterLevel FROM DT_EqpmntInf WHERE ID='" + dwItemId + "'");
                    int nCharacterLevel = 0;
                    while (player.Read())
                    {
                        nCharacterLevel = player.GetInt32(player.GetOrdinal("CharacterLevel"));
                    }
                    dialogue(100, "购买改物品需要您的商店等级达到(" + nCharacterLevel + ")级!");
                    return;
                }
                break;
            //官职
            case 998:
                int govlevel = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
                int pIndex = Glorys.GetItemIndex(dwItemId);
                // The buffer applies only from rank 20 upward. At rank 25 items up to index 125
                // pass. At rank 10 the buffer is 0, so an item at index 12 is refused because 12 >
                // 10.
                int bufferLevel = 100;
                if (govlevel < 20) //当玩家官职小于20时不产缓冲带
                    bufferLevel = 0;

                Debug.Log(pIndex + " $$$$ " + govlevel + " #### " + (govlevel + bufferLevel));
                if (pIndex > (govlevel + bufferLevel))
                {
                    // The name lookup never asks for a level above 20, so an index of 40 reports
                    // the level-20 office name.
                    if (pIndex >= 20)
                        pIndex = 20;
                    SqliteDataReader govermentdata = ClientSqllite.db.SelectWhere(
                        "DT_GvrnmntInf", new string[] { "Name" }, new string[] { "Level" }, new string[] { "=" }, new string[] { pIndex.ToString() });
                    string sDismsgId = string.Empty;
                    while (govermentdata.Read())
                    {
                        sDismsgId = govermentdata.GetString(govermentdata.GetOrdinal("Name"));
                    }
                    dialogue(100, "购买改物品需要您的官职达到(" + sDismsgId + ")!");
                    return;
                }
                break;
            default: break;
        }
        //获取显示物品购买消息弹出框的文字详细消息
        SqliteTransaction transaction = ClientSqllite.db.SqlConnection().BeginTransaction();
        // GainCost is stored as "type,value", so "x,500" gives value 500 and a cost text such as
        // "花费500" plus the unit for that type. A string without a comma throws at
        // gainCostArray[1], and non-numeric parts throw in int.Parse.
        SqliteDataReader itentGainCostReader = ClientSqllite.db.ExecuteQuery("SELECT Name,Durability,GainCost,SalePrice FROM DT_EqpmntInf WHERE ID = '" + dwItemId + "'");
        transaction.Commit();
        string itemGainCost = string.Empty;
        string retName = string.Empty;
        while (itentGainCostReader.Read())
        {
            retName = itentGainCostReader.GetString(itentGainCostReader.GetOrdinal("Name"));
            string itemgainCost = itentGainCostReader.GetString(itentGainCostReader.GetOrdinal("GainCost"));
            string[] gainCostArray = itemgainCost.Split(',');  //0:类型，1:价值
            int type = int.Parse(gainCostArray[0]);
            int value = int.Parse(gainCostArray[1]);
            // A zero value or an unmatched type leaves itemGainCost empty, so the dialog shows
            // only the item name.
            switch (type)
            {
                case (int)PURCHASETYPE.PURCHASE_TYPE_SILVER:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]银币";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_FOOD:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]粮草";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_MAGIC:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]魔法";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_ENERGY:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]能量";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_STRENGTH:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]精力";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_HONOUR:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]荣誉";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_EXP:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]经验";
                    break;
                case (int)PURCHASETYPE.PURCHASE_TYPE_GOLD:
                    if (value != 0)
                        itemGainCost = "[#ff0000]花费[#000000]" + value + "[#ff0000]金币";
                    break;
                default:
                    break;
            }
        }
        // The bracketed hex tags switch text colour, alternating red labels with black values.
        _ShowDiaText.Text = "[#ff0000]购买[#000000]" + retName + "," + itemGainCost + ",确认购买吗?";
        // _BringIn is rebuilt here, so it must be filled before ViewNavigation reads it.
        initNavigationArray();
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_ONPAGE_SHOW, _BringIn);
    }

    /// <summary>
    /// 初始化入场方式
    /// </summary>
    public void initNavigationArray()
    {
        BringInPkg = new int[] { 55 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add((int)NAVIGATION_MESSAGE.NAVIGATION_ONPAGE_SHOW, BringInPkg);
    }

    /// <summary>
    /// 初始化退场运动方式
    /// </summary>
    public void initBackNaviGationArray()
    {
        DissMissPkg = new int[] { 55 };
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        // The exit map is built and then used at once to play the hide navigation.
        _DissMiss.Add((int)NAVIGATION_MESSAGE.NAVIGATION_ONPAGE_SHOW, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_ONPAGE_HIDE, _DissMiss);
    }

    /// <summary>
    /// 发送请求(购买物品请求)
    /// </summary>
    /// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        //期望发送到服务器的数据
        CMD_GR_ItemBuy tdata;
        tdata = new CMD_GR_ItemBuy();
        // Only the item ID goes into the request; no quantity or currency field is set here.
        tdata.dwItemId = (uint)dwItemId;
        //将本地数据结构 转换成 字节数组
        byte[] data = GameTools.StructToBytes(tdata);
        //数据包
        SystemPackage tdataPackage = new SystemPackage();
        tdataPackage.state = GameDatas.sGameState;
        tdataPackage.wMainCmdID = (ushort)ID();
        tdataPackage.wSubCmdID = (ushort)m_wSubCode;
        tdataPackage.wDataSize = (ushort)data.Length;
        tdataPackage.dataObj = data;
        //发送
        MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)MESSAGE_TYPE.Msg_Package, (int)MESSAGE_TYPE.MSG_GR_BAG, this, tdataPackage);
    }
}
