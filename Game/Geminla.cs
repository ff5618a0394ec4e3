/*
 * Runs the equipment socket-upgrade screen. GeminlaDelegate checks the selected item against the
 * local DT_EqpmntInf table, takes the screen lock and swaps the menus. ViewUpdateGeminla queries
 * the same row to show each of the ten socket buttons with its level and rounded bonus, then
 * releases the lock. A socket click fills the shared cmd_gr_RequestInlay, prices the next level
 * from the Level field that the last refresh stored, and points the dialogue's enter button at
 * SendData, which serializes that request through CmdToServer. A per-frame tick and incoming
 * telegrams are both forwarded to a state machine built in Start.
 */
using Mono.Data.Sqlite;
using System;
using UnityEngine;

public class Geminla : BaseGameEntity
{
    /// <summary>
    /// Enter button of the cost dialogue; GeminLaBtnDelegate rebinds it to SendData on every socket
    /// click.
    /// </summary>
    public UIButton _ShowDiaEnterButton;
    /// <summary>
    /// Receives the colour-tagged cost line built in GeminLaBtnDelegate.
    /// </summary>
    public SpriteText _ShowDiaText;
    /// <summary>
    /// Created in Start with a global and an idle state; Update, HandleMessage and GetFSM all go
    /// through it, so nothing may call them before Start.
    /// </summary>
    private StateMachine<Geminla> m_pStateMachine;
    /// <summary>
    /// Shared request: GeminLaBtnDelegate replaces it on each click and CmdToServer serializes
    /// whatever it holds at send time, for both send handlers.
    /// </summary>
    public CMD_GR_RequestInlay cmd_gr_RequestInlay;
    /// <summary>
    /// Supplies the selected equipment id and bag position; an id of -1 means no selection.
    /// </summary>
    public ItemSave _itemSave;

    /// <summary>
    /// Index i pairs with byteSock(i+1) and with the i-th Trough column in ViewUpdateGeminla, so
    /// the inspector order must follow that list.
    /// </summary>
    public UIButton[] GeminLaBtns;//宝石槽按钮 0=hp，1智力，2暴击，3敏捷，4命中，5护甲，6免疫，7耐久，8PVP强度，9PVP韧性
    /// <summary>
    /// Indexed in step with GeminLaBtns, so it needs at least as many entries.
    /// </summary>
    public SpriteText[] _GeminLaLevelTexts;
    /// <summary>
    /// Indexed in step with GeminLaBtns; shows the rounded bonus as "+n".
    /// </summary>
    public SpriteText[] _GeminLaNumTexts;

    [HideInInspector]
    public int wSubCode;
    /// <summary>
    /// Equipment level read from DT_EqpmntInf by ViewUpdateGeminla (reset to 0 first) and used as a
    /// factor in the socket cost.
    /// </summary>
    public int Level;
    public UIBtnChangePanel backBtn;
    /// <summary>
    /// Zero-based socket index from the last click; the server request carries it plus one.
    /// </summary>
    public int HoleIndex;
    public bool isGeminla;

    void Start()
    {
        // The ID is set before the states are entered and the entity is registered, and the
        // request exists before any send can run.
        HoleIndex = 0;
        m_pStateMachine = new StateMachine<Geminla>(this);
        SetID((int)MAIN_CMD_ID.MDM_GR_Geminla);
        m_pStateMachine.SetGlobalStateState(Geminla_Global.Instance());
        m_pStateMachine.SetCurrentState(Geminla_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        cmd_gr_RequestInlay = new CMD_GR_RequestInlay();
        iniDelegate();
    }


    /// <summary>
    /// Stores each button's array index in its Data so the one shared handler can tell which socket
    /// was pressed.
    /// </summary>
    public void iniDelegate()
    {
        for (int i = 0; i < GeminLaBtns.Length; ++i)
        {
            GeminLaBtns[i].Data = i;
            GeminLaBtns[i].SetValueChangedDelegate(GeminLaBtnDelegate);
        }
    }
    /// <summary>
    /// Bound to the dialogue's enter button; sends the request already filled by the last socket
    /// click with the inlay subcode.
    /// </summary>
    public void SendData(IUIObject obj)
    {
        CmdToServer((int)SUB_GR_Geminla.C_geminla_inlay_req);
       }
    /// <summary>
    /// Reuses the shared dialogue panel for a guaranteed-success purchase, found by hierarchy path;
    /// GameObject.Find returns null on a wrong path, and the next GetComponent call then throws.
    /// </summary>
    public void fildGemilin()
    {
        UIPanel dialog = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael").GetComponent<UIPanel>();
        // Only the z depth of these transition points changes, to -300; transition 0's end point
        // becomes (0, 0, -300).
        dialog.Transitions.list[0].animParams[0].vec2 = new Vector3(0, 0, (float)-300);
        // Both points are read from transition 3 before it is rewritten, and transitions 2 and 3
        // then both take these x and y values.
        Vector3 vec2 = dialog.Transitions.list[3].animParams[0].vec2;
        Vector3 vec = dialog.Transitions.list[3].animParams[0].vec;
        dialog.Transitions.list[3].animParams[0].vec = new Vector3(vec.x, vec.y, (float)-300);
        dialog.Transitions.list[3].animParams[0].vec2 = new Vector3(vec2.x, vec2.y, (float)-300);
        dialog.Transitions.list[2].animParams[0].vec = new Vector3(vec.x, vec.y, (float)-300);
        dialog.Transitions.list[2].animParams[0].vec2 = new Vector3(vec2.x, vec2.y, (float)-300);
        GameObject _tempEnterBtn = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_EnterButton");
        _button = _tempEnterBtn.GetComponent<UIButton>();
        // Repoints the shared enter button away from SendData, so the next confirm sends the
        // purchase subcode instead.
        _button.SetValueChangedDelegate(this.SendFieldData);

        GameObject _tempText = GameObject.Find("UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_DiaText");
        _text = _tempText.GetComponent<SpriteText>();
        // The gold price comes from CleanCd.getNum(15) and is formatted into the colour-tagged
        // prompt.
        _text.Text = "[#9a5624]购买必中强化_100%概率,花费" + CleanCd.getNum(15) + "金币,确认购买码?";

        // Brings in view 55, the same view id that GeminLaBtnDelegate brings in for its confirm
        // dialogue.
        BringInPkg = new int[1] { 55 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, _BringIn);
    }
    /// <summary>
    /// Sends the purchase subcode with the same shared request, so it carries the item, bag slot
    /// and socket from the most recent socket click.
    /// </summary>
    public void SendFieldData(IUIObject obj)
    {
        CmdToServer((int)SUB_GR_Geminla.C_geminla_mustin_req);
       }

    /// <summary>
    /// Cached from the dialogue lookup in fildGemilin.
    /// </summary>
    private UIButton _button;
    private SpriteText _text;
    /// <summary>
    /// Builds and prices one socket upgrade from the clicked button and the current bag selection,
    /// then shows the confirm dialogue without sending anything.
    /// </summary>
    public void GeminLaBtnDelegate(IUIObject obj)
	{
        base.UpdataeGameAudio(MUSIC.MFX_ButtonClick);
        UIButton button = (UIButton)obj;//宝石槽
        HoleIndex = (int)button.Data;//宝石槽标号
        // The bag position is narrowed to a byte for the request, but the int form still indexes
        // c_gr_iteminf below.
        byte bagIndex = (byte)_itemSave._slelect_itemPos;//背包位置
        int ItemID = _itemSave._slelect_itemId;//装备id
        Debug.Log("装备id " + ItemID + " 背包位置 " + bagIndex + " 宝石槽标号 " + (HoleIndex + 1));
        cmd_gr_RequestInlay = new CMD_GR_RequestInlay();
        cmd_gr_RequestInlay.dwEquipId = (uint)ItemID;
        cmd_gr_RequestInlay.cbBagIndex = bagIndex;
        // Sockets are numbered from 1 on the wire: button 0 becomes hole 1.
        cmd_gr_RequestInlay.cbHoleIndex = (byte)(HoleIndex + 1);

        // Bound before the level cap check, so a capped socket still leaves the enter button
        // pointing at SendData.
        _ShowDiaEnterButton.SetValueChangedDelegate(this.SendData);
        int _nNeedNum = 0;
        int _CurrentLevel = 0;

        // Picks the current level of the clicked socket and adds one to get the target level; e.g.
        // button 2 with byteSock3 = 5 gives 6. An index outside 1..10 leaves the level at 0.
        switch (HoleIndex+1)
        {

            case 1:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock1 + 1;
                break;
            case 2:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock2 + 1;
                break;
            case 3:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock3 + 1;
                break;
            case 4:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock4 + 1;
                break;
            case 5:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock5 + 1;
                break;
            case 6:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock6 + 1;
                break;
            case 7:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock7 + 1;
                break;
            case 8:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock8 + 1;
                break;
            case 9:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock9 + 1;
                break;
            case 10:
                _CurrentLevel = GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock10 + 1;
                break;
        }
        // A target above 40 means the socket already stands at 40, so a notice is shown and no
        // dialogue opens.
        if (_CurrentLevel > 40)//强化等级
        {
            dialogue(100, "已经达到最高等级40");
            return;
        }
        // Cost = equipment Level × target level × 20; e.g. Level 30 and target 6 give 3600. Level
        // comes from the last ViewUpdateGeminla, so it is 0 before any refresh.
        _nNeedNum = (int)(Level * _CurrentLevel * 20);
        _ShowDiaText.Text = "[#000000]强化至[#ff0000]Lv" + _CurrentLevel + "[#000000],需要消耗[#ff0000]" + _nNeedNum + "[#000000]银币,确认强化吗?";
        // Builds the bring-in list for view 55 and shows the dialogue whose text was just set.
        initNavigationEnterArray();
        ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, _BringIn);
    }
    /// <summary>
    /// Only builds the bring-in dictionary; the caller dispatches it.
    /// </summary>
    public void initNavigationEnterArray()
    {
        BringInPkg = new int[1] { 55 };
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
    }
    /// <summary>
    /// Counterpart of the bring-in above: builds the same view-55 list and dispatches it as a
    /// dismiss.
    /// </summary>
    public void initBackNaviGationArray()
    {
        DissMissPkg = new int[1] { 55 };
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.DISMISS, _DissMiss);
    }
    void Update()
    {
        // Runs the state machine once per frame.
        m_pStateMachine.SMUpdate();
    }
    public StateMachine<Geminla> GetFSM()
    {
        return m_pStateMachine;
    }
    /// <summary>
    /// Returns the open reader for one DT_EqpmntInf row: Level, Type and the ten socket-count
    /// columns. The id is bound as a parameter (passed as text), and callers read columns by name,
    /// so renaming a column in this text breaks them.
    /// </summary>
    private SqliteDataReader QueryEquipTroughs(int _nItemId)
    {
        SqliteCommand command = ClientSqllite.db.SqlConnection().CreateCommand();
        command.CommandText = @"SELECT Level , Type , PowerTrough	,BrainsTrough		,CriticalTrough	,AgileTrough	,HitTrough		,ArmorTrough	,DodgeTrough	,EnduranceTrough		,PVPStrenghtTrough		,PVPTenacityTrough		FROM DT_EqpmntInf WHERE ID= @id";
        command.Parameters.Add(new SqliteParameter("@id", _nItemId.ToString()));
        return command.ExecuteReader();
    }
    /// <summary>
    /// Redraws the ten socket buttons for the selected item from its table row, its server-side
    /// socket levels and the bonuses from SlyGameLogic.
    /// </summary>
    public  void ViewUpdateGeminla()
    {
        // With no selection, nothing is hidden or redrawn and closeScreenLock below is not
        // reached.
        if (_itemSave._slelect_itemId == -1)
        {
            return;
        }
        #region 重置宝石按钮
        // Everything is hidden first; the loop below shows only sockets whose column is nonzero.
        for (int i = 0; i < GeminLaBtns.Length; ++i)
        {
            GeminLaBtns[i].Hide(true);
        }
        #endregion
        int PowerTrough = 0;//0.耐久 
        int BrainsTrough = 0;//1.智力
        int CriticalTrough = 0;//2.暴击
        int AgileTrough = 0;//3.敏捷
        int HitTrough = 0;//.命中
        int ArmorTrough = 0;//5.护甲
        int DodgeTrough = 0;//6.免疫
        int EnduranceTrough = 0;//7.耐久
        int PVPStrenghtTrough = 0;//8.PVP强度
        int PVPTenacityTrough = 0;//9.PVP韧性
        // Reset before the query so an id with no row leaves Level and every socket count at 0,
        // hiding all sockets and making later costs 0.
        Level = 0;
        int Type = 0;
        int _nItemId = _itemSave._slelect_itemId;
        // The transaction is committed before the reader is consumed, so it spans only the
        // command's execution.
        SqliteTransaction tran = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader reader = QueryEquipTroughs(_nItemId);
        tran.Commit();
        // If several rows matched, the last one wins.
        while (reader.Read())
        {
            Level = reader.GetInt32(reader.GetOrdinal("Level"));
            Type = reader.GetInt32(reader.GetOrdinal("Type"));
            PowerTrough = reader.GetInt32(reader.GetOrdinal("PowerTrough"));
            BrainsTrough = reader.GetInt32(reader.GetOrdinal("BrainsTrough"));
            CriticalTrough = reader.GetInt32(reader.GetOrdinal("CriticalTrough"));
            AgileTrough = reader.GetInt32(reader.GetOrdinal("AgileTrough"));
            HitTrough = reader.GetInt32(reader.GetOrdinal("HitTrough"));
            ArmorTrough = reader.GetInt32(reader.GetOrdinal("ArmorTrough"));
            DodgeTrough = reader.GetInt32(reader.GetOrdinal("DodgeTrough"));
            EnduranceTrough = reader.GetInt32(reader.GetOrdinal("EnduranceTrough"));
            PVPStrenghtTrough = reader.GetInt32(reader.GetOrdinal("PVPStrenghtTrough"));
            PVPTenacityTrough = reader.GetInt32(reader.GetOrdinal("PVPTenacityTrough"));
        }
        // Bonuses depend on the equipment type, its level and the bag slot's server item data;
        // each value is unboxed straight to float, so a missing key or a value stored as another
        // numeric type throws here.
        System.Collections.Hashtable _tabel_1 = SlyGameLogic.getGamileAttribute(Type, (int)Level, GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos]);
        float _nEquipPower = (float)_tabel_1["power"];
        float _nEquipBrains = (float)_tabel_1["brains"];
        float _nEquipCritical = (float)_tabel_1["critical"];
        float _nEquipAgile = (float)_tabel_1["agile"];
        float _nEquipHit = (float)_tabel_1["hit"];
        float _nEquipArmor = (float)_tabel_1["armor"];
        float _nEquipDodge = (float)_tabel_1["dodge"];
        float _nEquipEndurance = (float)_tabel_1["endurance"];
        float _nEquipPVPStrenght = (float)_tabel_1["pvpstrenght"];
        float _nEquipPVPTenacity = (float)_tabel_1["pvptenacity"];
        // Each index is shown only when its socket count is nonzero. The level label shows the
        // current byteSock value, not the next level priced on click, and the bonus is rounded to
        // a whole number, e.g. 12.4 shows "+12".
        for (int i = 0; i < GeminLaBtns.Length; i++)
        {
            switch (i)
            {
                case 0:
                    if (PowerTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        Debug.Log("Update  _itemSave._slelect_itemPos " + _itemSave._slelect_itemPos);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock1;

                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipPower).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 1:
                    if (BrainsTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock2;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipBrains).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 2:
                    if (CriticalTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock3;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipCritical).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 3:
                    if (AgileTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock4;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipAgile).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 4:
                    if (HitTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock5;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipHit).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 5:
                    if (ArmorTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock6;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipArmor).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 6:
                    if (DodgeTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock7;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipDodge).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 7:
                    if (EnduranceTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock8;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipEndurance).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 8:
                    if (PVPStrenghtTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock9;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipPVPStrenght).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
                case 9:
                    if (PVPTenacityTrough != 0)
                    {
                        GeminLaBtns[i].Hide(false);
                        _GeminLaLevelTexts[i].Hide(false);
                        _GeminLaLevelTexts[i].Text = "lv" + GameDatas.tServerUserData.c_gr_iteminf[_itemSave._slelect_itemPos].byteSock10;
                        _GeminLaNumTexts[i].Hide(false);
                        _GeminLaNumTexts[i].Text = "+" + Mathf.Round(_nEquipPVPTenacity).ToString();
                    }
                    else
                    {
                        GeminLaBtns[i].Hide(true);
                        _GeminLaLevelTexts[i].Hide(true);
                        _GeminLaNumTexts[i].Hide(true);
                    }
                    break;
            }
        }
        // Releases the lock taken by openScreenLock in GeminlaDelegate.
        closeScreenLock();
    }
    public void ViewUpdateLGeminlaSave()
    {
        // Same full redraw as ViewUpdateGeminla.
        ViewUpdateGeminla();
    }
    public override bool HandleMessage(Telegram telegram)
    {
        // Telegrams are handled by the state machine's current and global states.
        return m_pStateMachine.HandleMessage(telegram);
    }
    /// <summary>
    /// Wraps the shared request in a SystemPackage (main id from Start, the given sub id, byte
    /// length) and hands it to MessageDispatcher as a CLIENT_SENDPAK message with zero delay.
    /// </summary>
    public void CmdToServer(int m_wSubCode)
    {
        CMD_GR_RequestInlay m_cmdGemlin;
        m_cmdGemlin = new CMD_GR_RequestInlay();
        m_cmdGemlin = (CMD_GR_RequestInlay)this.cmd_gr_RequestInlay;
        Debug.Log("装备Id \t" + m_cmdGemlin.dwEquipId);
        Debug.Log("宝石界别 \t" + m_cmdGemlin.cbHoleIndex);
        Debug.Log("背包空间\t" + m_cmdGemlin.cbBagIndex);
        // The struct is serialized at send time, so any change to cmd_gr_RequestInlay before this
        // call is what goes out.
        byte[] data = GameTools.StructToBytes(m_cmdGemlin);
        SystemPackage systempkg;
        systempkg = new SystemPackage();
        systempkg.state = GameDatas.sGameState;
        systempkg.wMainCmdID = (ushort)ID();
        systempkg.wSubCmdID = (ushort)m_wSubCode;
        // The length is cast to ushort, so the serialized request must stay under 65536 bytes.
        systempkg.wDataSize = (ushort)data.Length;
        systempkg.dataObj = data;
        MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)GlobalMsg.CLIENT_SENDPAK, (int)NIOState.NORMAL, this, systempkg);
    }

    /// <summary>
    /// Rebuilds all navigation lists, updates view item 50, dismisses the listed menus, then brings
    /// in the three equipment views.
    /// </summary>
    public void Navigation()
    {
        initNavigationArray();
        UpdataViewItem(NAVIGATION_MESSAGE.UPDATA_VIEW_ITEM_NAVIGATION, new int[1] { 50 });
        ViewNavigation(NAVIGATION_MESSAGE.DISMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, _BringIn);
    }
    /// <summary>
    /// Entry point of the screen: it rejects CLOTH items and items with no sockets, each with a
    /// notice, before taking the screen lock and switching menus.
    /// </summary>
    public void GeminlaDelegate(IUIObject obj)
    {
        base.UpdataeGameAudio(MUSIC.MFX_ButtonClick);
        int _nItemId = _itemSave._slelect_itemId;
        int PowerTrough = 0;//0.耐久 
        int BrainsTrough = 0;//1.智力
        int CriticalTrough = 0;//2.暴击
        int AgileTrough = 0;//3.敏捷
        int HitTrough = 0;//.命中
        int ArmorTrough = 0;//5.护甲
        int DodgeTrough = 0;//6.免疫
        int EnduranceTrough = 0;//7.耐久
        int PVPStrenghtTrough = 0;//8.PVP强度
        int PVPTenacityTrough = 0;//9.PVP韧性
        SqliteTransaction tran = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader reader = QueryEquipTroughs(_nItemId);
        tran.Commit();
        int n_nType = 0;
        // Only Type and the socket counts are used here; Level is left to ViewUpdateGeminla.
        while (reader.Read())
        {
            n_nType = reader.GetInt32(reader.GetOrdinal("Type"));
            PowerTrough = reader.GetInt32(reader.GetOrdinal("PowerTrough"));
            BrainsTrough = reader.GetInt32(reader.GetOrdinal("BrainsTrough"));
            CriticalTrough = reader.GetInt32(reader.GetOrdinal("CriticalTrough"));
            AgileTrough = reader.GetInt32(reader.GetOrdinal("AgileTrough"));
            HitTrough = reader.GetInt32(reader.GetOrdinal("HitTrough"));
            ArmorTrough = reader.GetInt32(reader.GetOrdinal("ArmorTrough"));
            DodgeTrough = reader.GetInt32(reader.GetOrdinal("DodgeTrough"));
            EnduranceTrough = reader.GetInt32(reader.GetOrdinal("EnduranceTrough"));
            PVPStrenghtTrough = reader.GetInt32(reader.GetOrdinal("PVPStrenghtTrough"));
            PVPTenacityTrough = reader.GetInt32(reader.GetOrdinal("PVPTenacityTrough"));
        }
        if (n_nType == (int)EM_SL_EquipType.CLOTH)
        {
            dialogue(100, "该物品不需要升级");
           
            return;
        }
        // The ten counts are summed, so any one nonzero socket column lets the item through.
        if (PowerTrough + BrainsTrough + CriticalTrough + AgileTrough + HitTrough + ArmorTrough + DodgeTrough + PVPTenacityTrough + PVPStrenghtTrough + EnduranceTrough <= 0)
        {
            dialogue(100, "请选择一件有插槽的装备");
            return;
        }
        // Taken before the -1 check, so that return leaves the lock held; ViewUpdateGeminla's
        // closeScreenLock is what releases it.
        openScreenLock();
        if (_nItemId == -1)
        {
            return;
        }
        Navigation();
        // Tags the back button with 100 after the menus switch.
        backBtn.Data = 100;
    }

    //菜单进入数组
    public void initNavigationArray()
    {
        //菜单消失列表0 
        DissMissPkg = new int[] {(int)MAIN_CMD_ID.MDM_GR_Role, (int)MAIN_CMD_ID.MDM_GR_Shop,
            (int)MAIN_CMD_ID.MDM_GR_DrapItem, (int)MAIN_CMD_ID.MDM_GR_BaseInfo,(int)MAIN_CMD_ID.MDM_GR_Bag,(int)MAIN_CMD_ID.MDM_GR_Skill,(int)MAIN_CMD_ID.MDM_GR_Equip,(int)MAIN_CMD_ID.MDM_GR_Shenqi};
        //菜单进入列表
        BringInPkg = new int[] { (int)MAIN_CMD_ID.MDM_GR_Drape, (int)MAIN_CMD_ID.MDM_GR_Inlay, (int)MAIN_CMD_ID.MDM_GR_Forge };
        // Main menu list, stored in _BringInBack; Navigation does not dispatch it.
        BringInBackPgk = new int[1] { (int)MAIN_CMD_ID.MDM_GR_MainMenu };
        // Each list sits under key 0 of its dictionary, and every call replaces all three
        // dictionaries.
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    public static int GeminLaNum(int type)//宝石级别
    {
        int GemNum = 0;
        switch (type)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
        return GemNum;
    }
}
