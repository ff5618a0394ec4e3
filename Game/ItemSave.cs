/*
 * Drives the item and equipment pages from one 256-entry item array held in GameDatas. Opening a
 * page goes through NavigationBack. When _dataTime is 0 the state machine enters ItemSave_Send;
 * otherwise ViewItemSave builds the panel arrays and asks the view to redraw. Clicks on list or
 * worn-slot buttons store the selection. WearEquip, DoffEquip and TakeSysItem turn that selection
 * into a CMD_GR_RequestChgEquip sent through _changeEquip. Given the success reply,
 * updateEquipItem swaps the two entries locally; it relies on cmd_gr_RequestInlay and actionType
 * still holding the last wear or doff request.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// 物品/装备界面：背包物品和身上的装备。背包数据向服务器请求（主命令是自己的ID），
/// 存在GameDatas.tServerUserData.c_gr_iteminf：0-6是身上的装备（位置就是装备的Type），7-106是系统箱（奖励物品，48小时内提取），
/// 从107开始是背包，每行4格
/// </summary>
public class ItemSave : BaseGameEntity
{
    private StateMachine<ItemSave> m_pStateMachine;

    //战报界面跳转用
    public static ItemSave mInstance = null;

    //物品列表创建完毕（新手引导等它）
    public static bool ItemFinished = false;

    const int SYS_START = 7;        //系统箱第一格
    const int BAG_START = 107;      //背包第一格
    /// <summary>
    /// Positions are bytes, so an array of this size can be indexed by any cbSrcIndex, cbItemPos or
    /// byteBagPos.
    /// </summary>
    const int ITEM_MAX = 256;       //位置是byte
    /// <summary>
    /// Sent in place of an item ID wherever one side of a change request is an empty slot: the worn
    /// slot in WearEquip when it is empty, and the backpack cell in DoffEquip.
    /// </summary>
    const uint EMPTY_ID = 16777215; //空装备位的装备ID

    //最后收到的物品，null表示背包数据还没有取过
    public CMD_GR_ItemInf? cmd_gr_ItemInf = null;

    //穿、脱装备请求，成功后按它更新本地数据
    public CMD_GR_RequestChgEquip cmd_gr_RequestInlay;
    //1 穿装备 2 脱装备
    public int actionType;
    /// <summary>
    /// Sends every change request. The request struct stays in cmd_gr_RequestInlay, so the success
    /// reply can be applied to the right two entries.
    /// </summary>
    public ChangeEquip _changeEquip;
    //物品界面的卖出按钮（开始时隐藏）和提取按钮
    public ItemSell _itemSell;
    public UIButton _Ti_Qu;

    //选中的物品：背包位置和装备ID，-1没有选
    [HideInInspector]
    public int _slelect_itemPos = -1;
    [HideInInspector]
    public int _slelect_itemId = -1;

    //当前界面（HeadCheckoutPanel），返回键按它回到物品或装备界面
    public int panelType;
    //背包数据取到的时间，0表示要重新向服务器取
    public float _dataTime = 0;
    //从活动界面打开
    public bool isActivityHit = false;
    //背包行数，每行4格
    public int itemCount;
    //物品数据取到后打开的界面（ITEMSAVE_ITEM_TYPE）
    int navType;

    public GameObject itemObj;              //背包一行（wupinItem）
    public UIScrollList _itemSellList;      //物品界面的背包
    public UIScrollList _equipSellList;     //装备界面的背包
    public UIScrollList _currentScrollList; //最后创建的背包列表
    /// <summary>
    /// The button at index i shows item-array entry i. DoffEquip treats any position below the
    /// button count as a worn slot.
    /// </summary>
    public UIRadioBtn[] _item_btns;         //身上的装备位
    public SimpleSprite[] _item_sprites;    //身上装备的图标

    //物品界面，脱装备，穿装备的属性
    public UpdateEquipAttribute _EquipAttribute;
    public UpdateEquipAttribute _DoffAtrribute;
    public UpdateEquipAttribute _WearAttribute;
    public SetContinatMul _SetContinatMul;
    public SetContinatMul _DoffContinatMul;
    public SetContinatMul _WearContinatMul;

    //脱、穿装备弹框的升级按钮和文字，UpdataViewItem按主线任务显示
    public UIButton _DoffEqLevelBtn;
    public SpriteText _DoffEqlevelText;
    public UIButton _WearEqLevelBtn;
    public SpriteText _WearEqlevelText;

    /// <summary>
    /// Awake runs before Start, so mInstance is already set when other scripts' Start methods read
    /// it; a second ItemSave would overwrite it.
    /// </summary>
    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        m_pStateMachine = new StateMachine<ItemSave>(this);
        //ID也是请求的主命令，源码没有给出这个值
        SetID(108);
        // The FSM and its states exist before the entity is registered, so telegrams routed to it
        // find a ready machine.
        m_pStateMachine.SetGlobalStateState(ItemSave_Global.Instance());
        m_pStateMachine.SetCurrentState(ItemSave_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        _Ti_Qu.SetValueChangedDelegate(TakeSysItem);
        //别的界面在物品数据到来之前也读背包
        if (GameDatas.tServerUserData.c_gr_iteminf == null)
        {
            // Created only when missing, so data that is already loaded is kept; CmdToServer later
            // replaces it with a fresh empty array.
            GameDatas.tServerUserData.c_gr_iteminf = new CMD_GR_ItemInf[ITEM_MAX];
        }
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<ItemSave> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    #region 导航
    //战报界面跳到装备界面
    public void ZB_del()
    {
        UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
        Navigation((int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP);
    }

    //新手引导打开装备界面
    public void TaskSaveActorDel()
    {
        Navigation((int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP);
    }

    //物品栏目切换
    public void ItemWuPinSaveRadioDelegate(IUIObject obj)
    {
        // Acts only when the button's Value became true; a change to false is ignored.
        if (((UIRadioBtn)obj).Value)
        {
            UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
            NavigationBack((int)ITEMSAVE_ITEM_TYPE.ITEM_ITEM);
        }
    }

    //装备栏目切换
    public void ItemZhuangBeiSaveRadioDelegate(IUIObject obj)
    {
        if (((UIRadioBtn)obj).Value)
        {
            UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
            NavigationBack((int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP);
        }
    }

    //只取背包数据，不打开界面
    public void itemUpdateMoney()
    {
        // Refetches whatever _dataTime holds. If this navType reaches ViewItemSave, neither page
        // branch matches and only the screen lock is released.
        navType = (int)ITEMSAVE_ITEM_TYPE.ITEM_UPDATE_MONEY;
        GetFSM().ChangeState(ItemSave_Send.Instance());
    }

    /// <summary>
    /// 从别的界面进来：初始化魔法书的单选按钮，再打开物品（ITEM_ITEM）或装备（ITEM_EQUIP）界面
    /// </summary>
    public void Navigation(int type)
    {
        // ITEM_EQUIP selects the equipment panel's radio; any other type selects the item panel's
        // radio.
        ViewInitRadio(NAVIGATION_MESSAGE.INITRADIO_MSG,
            type == (int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP ? PANEL_MGR_TYPE.ZUANG_BEI_PANEL : PANEL_MGR_TYPE.WU_PIN_PANEL);
        NavigationBack(type);
    }

    //背包数据没有取过或已过时就先向服务器取，取完再打开
    public void NavigationBack(int type)
    {
        // navType is stored first because the page may open only after the fetch completes. A
        // _dataTime of 0 means the data must be requested again.
        navType = type;
        if (_dataTime == 0)
        {
            GetFSM().ChangeState(ItemSave_Send.Instance());
        }
        else
        {
            ViewItemSave();
        }
    }

    //打开要去的界面并解锁
    public void ViewItemSave()
    {
        // Only the two page types open a page; any other type goes straight to closeScreenLock.
        if (navType == (int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP || navType == (int)ITEMSAVE_ITEM_TYPE.ITEM_ITEM)
        {
            bool equip = navType == (int)ITEMSAVE_ITEM_TYPE.ITEM_EQUIP;
            panelType = equip ? HeadCheckoutPanel.LeftScene_ZhuangBeiZhuangBei : HeadCheckoutPanel.LeftScene_ItemWuPin_Save;
            initNavigationArray(equip);
            // The sell button belongs to the item page, so it is hidden on the equipment page and
            // shown otherwise.
            _itemSell._Mai_Chu.gameObject.SetActiveRecursively(!equip);
            UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.UpdataUI,
                equip ? (int)EnumClientDataType.UserZhuangBei : (int)EnumClientDataType.UserWuPin);
            // Panels are dismissed before the new set is brought in, using the arrays that
            // initNavigationArray just built.
            ViewNavigation(NAVIGATION_MESSAGE.DISMISS_MSG, _DissMiss);
            ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG, _BringIn);
        }
        closeScreenLock();
    }

    //面板和返回键（ViewNavigation）一样：8物品，9装备，17穿装备，18脱装备；同时关掉魔法书的其他栏目
    public void initNavigationArray(bool equip)
    {
        // The equipment page also brings in Magic_Actived, which the item page instead dismisses.
        // Both pages dismiss the wear and doff popups and the skill, talent and Zhuan_Shu panels.
        BringInPkg = equip
            ? new int[] { (int)ViewType.Zhuang_Bei, (int)ViewType.Magic_UnActived, (int)ViewType.Magic_Navigation, (int)ViewType.Magic_Actived }
            : new int[] { (int)ViewType.Wu_Pin, (int)ViewType.Magic_UnActived, (int)ViewType.Magic_Navigation };
        DissMissPkg = equip
            ? new int[] { (int)ViewType.Wu_Pin, (int)ViewType.Wear_Equip, (int)ViewType.Doff_Equip, (int)ViewType.JiNeng, (int)ViewType.TianFu, (int)ViewType.Zhuan_Shu }
            : new int[] { (int)ViewType.Zhuang_Bei, (int)ViewType.Magic_Actived, (int)ViewType.Wear_Equip, (int)ViewType.Doff_Equip, (int)ViewType.JiNeng, (int)ViewType.TianFu, (int)ViewType.Zhuan_Shu };
        // Fresh dictionaries on each call, so Add never meets an existing key 0.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
    }
    #endregion

    #region 列表
    /// <summary>
    /// 创建背包列表：itemCount行，每行4格，按钮的Data是背包位置。
    /// isEquip：装备界面，点物品弹出穿装备；否则在物品界面显示属性。
    /// isTime：物品界面，先列出系统箱里有物品的格子（凑满一行），显示48小时倒计时
    /// </summary>
    public void createItemTable(UIScrollList list, bool isEquip, bool isTime)
    {
        // The selection is cleared because the rebuilt buttons no longer match the old selection.
        _slelect_itemPos = -1;
        _slelect_itemId = -1;
        _currentScrollList = list;
        list.ClearList(true);
        List<int> slots = new List<int>();
        // Runs only when isTime is set, collecting system-box positions 7 to 106 whose item ID is
        // not 0.
        for (int pos = SYS_START; isTime && pos < BAG_START; pos++)
        {
            if (GameDatas.tServerUserData.c_gr_iteminf[pos].dwItemId != 0) slots.Add(pos);
        }
        // Pads the list to a multiple of 4 with the lowest system positions not already in it. For
        // example, items at 9 and 30 give [9, 30, 7, 8]. An empty list needs no padding.
        for (int pos = SYS_START; slots.Count % 4 != 0; pos++)
        {
            if (!slots.Contains(pos)) slots.Add(pos);
        }
        // Backpack cells follow: itemCount rows of 4 starting at 107. For example, itemCount 3
        // adds 107 to 118.
        for (int pos = BAG_START; pos < BAG_START + itemCount * 4; pos++)
        {
            slots.Add(pos);
        }
        for (int i = 0; i < slots.Count / 4; i++)
        {
            GameObject row = (GameObject)GameObject.Instantiate(itemObj, Vector3.zero, Quaternion.identity);
            list.AddItem(row);
            wupinItem item = row.GetComponent<wupinItem>();
            // slots is indexed by i*4+j, so a row prefab must not have more than 4 buttons.
            for (int j = 0; j < item.itemButtons.Length; j++)
            {
                int pos = slots[i * 4 + j];
                CMD_GR_ItemInf inf = GameDatas.tServerUserData.c_gr_iteminf[pos];
                // Data holds the item-array position, which the click handlers use to read the
                // item back.
                item.itemButtons[j].Data = pos;
                item.itemButtons[j].SetValueChangedDelegate(isEquip ? (EZValueChangedDelegate)WearItemDelegate : SelectItemDelegate);
                item.setSpriteRender(j, inf.dwItemId != 0);
                if (inf.dwItemId != 0)
                {
                    // When isTime is set, every filled cell in the list gets its dwStandSecond,
                    // backpack cells included; otherwise 0 is passed.
                    item.setSpriteTexture(j, (int)inf.dwItemId, isTime ? (int)inf.dwStandSecond : 0);
                }
            }
        }
        // Set only after every row exists.
        ItemFinished = true;
    }

    //身上的装备，按钮的Data是装备位置
    public void createActorTable()
    {
        for (int i = 0; i < _item_btns.Length; i++)
        {
            // Item-array position i is worn slot i; item ID 0 hides the icon and skips the lookup.
            int id = (int)GameDatas.tServerUserData.c_gr_iteminf[i].dwItemId;
            _item_btns[i].Value = false;
            _item_btns[i].Data = i;
            _item_btns[i].SetValueChangedDelegate(ActorItemDelegate);
            _item_sprites[i].Hide(id == 0);
            if (id != 0)
            {
                // Each matching row overwrites the texture, so the last one wins. With no row, the
                // icon keeps its previous texture.
                SqliteDataReader reader = QueryEquip(id);
                while (reader.Read())
                {
                    _item_sprites[i].renderer.material.mainTexture =
                        Resources.Load("Equip/" + reader.GetInt32(reader.GetOrdinal("ImageId"))) as Texture2D;
                }
                reader.Close();
            }
        }
    }

    //一格物品变了（卖出，提取）：重画物品界面
    public void updateItem(int pos)
    {
        // The whole item page is redrawn through SaveUI, not just the cell at pos.
        UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.SaveUI, (int)EnumClientDataType.UserWuPin);
    }

    //买了4格背包：多一行
    public void startCerateOtherItem()
    {
        // Bag space grows locally by 4, and itemCount is recomputed from it. For example, 12
        // becomes 16, which gives 4 rows.
        GameDatas.tServerUserData.cmd_gr_BagSpceSave.dwBagSpace += 4;
        itemCount = (int)(GameDatas.tServerUserData.cmd_gr_BagSpceSave.dwBagSpace / 4);
        UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.SaveUI, (int)EnumClientDataType.UserWuPin);
    }

    //选中一格，空格返回false
    bool selectItem(int pos)
    {
        // An item ID of 0 sets both selection fields to -1, so any action after clicking an empty
        // cell sees no selection.
        uint id = GameDatas.tServerUserData.c_gr_iteminf[pos].dwItemId;
        _slelect_itemPos = id == 0 ? -1 : pos;
        _slelect_itemId = id == 0 ? -1 : (int)id;
        return id != 0;
    }

    //物品界面点物品：显示属性
    public void SelectItemDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (UIRadioBtn)obj;
        if (btn.Value)
        {
            // The return value is ignored, so an empty cell passes -1 to the attribute view.
            selectItem((int)btn.Data);
            _EquipAttribute.UpdateImage(_slelect_itemId);
            _EquipAttribute.UpdateAttribute(_slelect_itemId, _slelect_itemPos, _SetContinatMul, false);
        }
    }

    //装备界面点背包物品：弹出穿装备
    public void WearItemDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (UIRadioBtn)obj;
        // && short-circuits: nothing is selected when the button turned off, and the popup opens
        // only for a filled cell.
        if (btn.Value && selectItem((int)btn.Data))
        {
            _WearAttribute.UpdateImage(_slelect_itemId);
            _WearAttribute.UpdateAttribute(_slelect_itemId, _slelect_itemPos, _WearContinatMul, false);
            UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.UpdataUI, (int)EnumClientDataType.UserWearEquip);
        }
    }

    //装备界面点身上的装备：弹出脱装备
    public void ActorItemDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (UIRadioBtn)obj;
        if (btn.Value && selectItem((int)btn.Data))
        {
            _DoffAtrribute.UpdateImage(_slelect_itemId);
            _DoffAtrribute.UpdateAttribute(_slelect_itemId, _slelect_itemPos, _DoffContinatMul, false);
            UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.UpdataUI, (int)EnumClientDataType.UserDoffEquip);
        }
    }
    #endregion

    #region 穿脱装备
    //穿上选中的背包物品：装备位空发1，否则发2（交换）
    public void WearEquip(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
        // type stays -1 if DT_EqpmntInf has no row for the ID, and the check below rejects that;
        // with several rows the last one wins.
        int type = -1;
        SqliteDataReader reader = QueryEquip(_slelect_itemId);
        while (reader.Read())
        {
            type = reader.GetInt32(reader.GetOrdinal("Type"));
        }
        reader.Close();
        //Type 0-6就是身上的装备位置
        if (_slelect_itemPos < BAG_START || type < 0 || type > 6)
        {
            dialogue(100, "该物品不能装备");
            return;
        }
        // Only backpack items (position 107 and up) with Type 0 to 6 get this far. No selection
        // (-1) and system-box positions are refused above, and Type is used directly as the
        // worn-slot index.
        uint equipId = GameDatas.tServerUserData.c_gr_iteminf[type].dwItemId;
        cmd_gr_RequestInlay = new CMD_GR_RequestChgEquip();
        cmd_gr_RequestInlay.dwSrcEquipId = (uint)_slelect_itemId;
        cmd_gr_RequestInlay.cbSrcIndex = (byte)_slelect_itemPos;
        // An empty worn slot is sent as EMPTY_ID with the add subcommand; an occupied slot is a
        // swap with the change subcommand. For example, a Type 2 item at 110 onto an empty slot 2
        // gives source 110, destination 2 with EMPTY_ID, and SUB_GR_REQUEST_ADD_EQUIP.
        cmd_gr_RequestInlay.dwDesEquipId = equipId == 0 ? EMPTY_ID : equipId;
        cmd_gr_RequestInlay.cbDesIndex = (byte)type;
        // Tells updateEquipItem where the backpack index of this request is found.
        actionType = 1;
        _changeEquip.CmdToServer(equipId == 0 ? (int)SUB_GR_REQUEST_CHANGE_EQUIP.SUB_GR_REQUEST_ADD_EQUIP
            : (int)SUB_GR_REQUEST_CHANGE_EQUIP.SUB_GR_REQUEST_CHG_EQUIP, cmd_gr_RequestInlay);
    }

    //脱下选中的装备，放到背包第一个空格
    public void DoffEquip(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
        // Positions at or beyond the worn-button count are not worn slots, so a backpack selection
        // is refused here.
        if (_slelect_itemId == -1 || _slelect_itemPos >= _item_btns.Length)
        {
            dialogue(100, "请选择一件要卸下的装备");
            return;
        }
        // Scans only the purchased rows for the first empty cell. For example, itemCount 2 scans
        // 107 to 114.
        int end = BAG_START + itemCount * 4;
        int pos = BAG_START;
        while (pos < end && GameDatas.tServerUserData.c_gr_iteminf[pos].dwItemId != 0)
        {
            pos++;
        }
        if (pos == end)
        {
            dialogue(100, "背包空间不足,请整理足够的空余位置!");
            return;
        }
        cmd_gr_RequestInlay = new CMD_GR_RequestChgEquip();
        // The source is the empty backpack cell found above, sent as EMPTY_ID; the destination is
        // the worn item and its slot.
        cmd_gr_RequestInlay.dwSrcEquipId = EMPTY_ID;
        cmd_gr_RequestInlay.cbSrcIndex = (byte)pos;
        cmd_gr_RequestInlay.dwDesEquipId = (uint)_slelect_itemId;
        cmd_gr_RequestInlay.cbDesIndex = (byte)_slelect_itemPos;
        actionType = 2;
        _changeEquip.CmdToServer((int)SUB_GR_REQUEST_CHANGE_EQUIP.SUB_GR_REQUEST_UNL_EQUIP, cmd_gr_RequestInlay);
    }

    /// <summary>
    /// 穿脱成功：背包格和装备位交换（脱装备时背包格用服务器给的cbItemPos），再重画装备界面
    /// </summary>
    public void updateEquipItem(CMD_GR_ChangeEquipSucess sucess)
    {
        // Each CMD_GR_ItemInf is a struct (it is used as a nullable type), so bag and equip are
        // copies, and both must be written back after editing.
        CMD_GR_ItemInf[] items = GameDatas.tServerUserData.c_gr_iteminf;
        // For wear, the backpack index is the request's cbSrcIndex; for doff, the server's
        // cbItemPos is used, which may differ from the cell DoffEquip chose.
        int bagPos = actionType == 1 ? cmd_gr_RequestInlay.cbSrcIndex : sucess.cbItemPos;
        int equipPos = cmd_gr_RequestInlay.cbDesIndex;
        CMD_GR_ItemInf bag = items[bagPos];
        CMD_GR_ItemInf equip = items[equipPos];
        // byteBagPos is swapped too, so each entry names the position it now sits in; an empty
        // entry moves with ID 0.
        bag.byteBagPos = (byte)equipPos;
        equip.byteBagPos = (byte)bagPos;
        items[equipPos] = bag;
        items[bagPos] = equip;
        UpdataViewItem((NAVIGATION_MESSAGE)EnumMessageType.UpdataUI, (int)EnumClientDataType.UserZhuangBei);
    }

    //提取选中的系统箱物品到背包
    public void TakeSysItem(IUIObject obj)
    {
        UpdataeGameAudio(MUSIC.NORMAL_BUTTON);
        // Only system-box positions 7 to 106 can be taken; -1, backpack cells and worn slots are
        // refused.
        if (_slelect_itemPos < SYS_START || _slelect_itemPos >= BAG_START)
        {
            dialogue(100, "请选择一件需要提取的物品");
            return;
        }
        cmd_gr_RequestInlay = new CMD_GR_RequestChgEquip();
        cmd_gr_RequestInlay.dwSrcEquipId = (uint)_slelect_itemId;
        cmd_gr_RequestInlay.cbSrcIndex = (byte)_slelect_itemPos;
        // actionType is not changed here. The destination fields keep the values of a new struct.
        _changeEquip.CmdToServer((int)SUB_GR_REQUEST_CHANGE_EQUIP.SUB_GR_TAKE_SYS, cmd_gr_RequestInlay);
    }
    #endregion

    //装备表里的类型和图标
    SqliteDataReader QueryEquip(int id)
    {
        SqliteCommand command = ClientSqllite.db.SqlConnection().CreateCommand();
        // The ID is bound as a text parameter. Callers read Type and ImageId by column name and
        // must close the returned reader.
        command.CommandText = "SELECT Type, ImageId FROM DT_EqpmntInf WHERE ID = @id";
        command.Parameters.AddWithValue("@id", id.ToString());
        return command.ExecuteReader();
    }

    //向服务器请求背包数据，主命令是自己的ID，没有数据。服务器只发有物品的格子，所以先清空
    public void CmdToServer(int m_wSubCode)
    {
        // Cleared before sending, so cells the server omits read as empty (item ID 0). Anything
        // that reads the array before the reply arrives sees an empty bag.
        GameDatas.tServerUserData.c_gr_iteminf = new CMD_GR_ItemInf[ITEM_MAX];
        byte[] data = new byte[0];
        SystemPackage package = new SystemPackage();
        package.state = GameDatas.sGameState;
        package.wMainCmdID = (ushort)ID();
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)data.Length;
        package.dataObj = data;
        // Handed to entity 1001 as message 2000, the pair GameNetHandleType names for sending. The
        // main command is this entity's ID, which is 108 once Start has run.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1001, 2000, this, package, null);
    }
}
