/*
 * Drives a leaderboard screen with five tabs: gold, PvP, equipment, battle and five-star instance.
 * Pressing a tab resets paging, clears the list and sends a request whose sub-command is the tab's
 * CHARTS_TYPE value and whose body carries the page number. ViewUpdateCharts and
 * ViewUpdateChartsSave turn whatever is in _chatsCache into rows through ChartsLogic, which on the
 * first page treats the last entry as the player's own standing. Releasing the list at its end
 * while it holds a full set of pages asks for the next page. checkButton keeps the active tab's
 * handler detached, so pressing that tab again sends nothing.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;
using System.Text;

public class Charts : BaseGameEntity
{
    /// <summary>
    /// 动画控制器
    /// </summary>
    public UIPanel _ChartsAnimationPanel;
    public UIPanel _NavigationPanel;
    public PackedSprite _Animation;

    /// <summary>
    /// 当前状态机
    /// </summary>
    private StateMachine<Charts> m_pStateMachine;
    public UIRadioBtn _Charts_Radio_Btn;


    //------------------- 协议
    public CMD_GR_RequestCharts cmd_gr_RequestCharts;
    public int wSubCode;
    private int delegateType;
    private int panelType;

    /// <summary>
    /// These values also serve as the sub-command ID in CmdToServer, as each tab button's Data and
    /// as chattsType, so renumbering one changes what the server is asked for.
    /// </summary>
    public enum CHARTS_TYPE
    {
        GOLD = 1,            // 金币
        PVP = 2,            // 声望
        EQUIP = 3,
        BATTLE = 4,                //  打怪
        STAR = 5           // 五星副本
    }
    //------------------- UI显示

    /// <summary>
    /// 排行榜列表按钮
    /// </summary>
    public UIButton _GoldBtn;
    public UIButton _PvpBtn;
    public UIButton _EquipBtn;
    public UIButton _BattleBtn;
    public UIButton _StarBtn;
    public int currentBtnIndex;

    /// <summary>
    /// 玩家姓名，等级，积分，排名
    /// </summary>
    public SpriteText userName;
    public SpriteText userLevel;
    public SpriteText userIntegration;
    public SpriteText userRanking;

    /// <summary>
    /// 是否是开始次排行榜
    /// </summary>
    public bool IsBring;        // 是否是第一次登陆次排行榜
    /// <summary>
    /// 排行榜列表
    /// </summary>
    public ArrayList _chatsCache;   // 排行榜内容
    /// <summary>
    /// Column header text, rewritten by updateText for the active tab.
    /// </summary>
    public SpriteText _UpdateText;     
    /// <summary>
    /// 页数
    /// </summary>
    public int currentPage;
    /// <summary>
    /// currentPage counts pages requested but not yet trimmed from the cache, and ChartsLogic
    /// resets it to 0; oldPage counts every extra page requested since the last tab change and is
    /// what goes into dwPage. Example: after the first next-page request both are 1, and after
    /// ChartsLogic trims, currentPage is 0 while oldPage stays 1.
    /// </summary>
    public int oldPage;

    public UIScrollList _chatsList;
    public UIListItemContainer _chatslistItem;

    /// <summary>
    /// The active tab as a CHARTS_TYPE value; it picks the header, the score column content and the
    /// sub-command of next-page requests.
    /// </summary>
    public int chattsType;

    /// <summary>
    /// Sets paging to zero and creates the cache and state machine before registering with
    /// EntityManager, so messages routed to this entity find the machine ready; 211 is both the
    /// entity ID and the main command ID of every request.
    /// </summary>
    private void Start()
    {
        currentPage = 0;
        oldPage = 0;
        _chatsCache = new ArrayList();
        m_pStateMachine = new StateMachine<Charts>(this);

        SetID(211);
        m_pStateMachine.SetGlobalStateState(Charts_Global.Instance());
        m_pStateMachine.SetCurrentState(Charts_Idle.Instance());

        EntityManager.Instance().RegisterEntity (this);
        initDelegate();

    }

    /// <summary>
    /// 动画效果
    /// </summary>
    /// <param name="vec"></param>
    public void setTrans(Vector3 vec)
    {
        // Rewrites the first parameter of the panel's first transition into an instant, linear
        // "From" move that starts at the given x and y with a fixed z, then brings the panel in
        // and plays the sprite's first animation; tab handlers pass the pressed button's position.
        EZTransition _Transition = _ChartsAnimationPanel.Transitions.list[0];
        AnimParams _AnimPatms = _Transition.animParams[0];
        _AnimPatms.duration = 0;
        _AnimPatms.easing = EZAnimation.EASING_TYPE.Linear;
        _AnimPatms.mode = EZAnimation.ANIM_MODE.From;
        Vector3 from_vec = new Vector3(vec.x, vec.y, -14.5192f);
        _AnimPatms.vec = from_vec;

        _ChartsAnimationPanel.BringIn();

        _Animation.PlayAnim(0);
    }

    /// <summary>
    /// 显示标题
    /// </summary>
    public void updateText()
    {
        // PVP and BATTLE share the occupation header; a chattsType outside the enum leaves the
        // text unchanged.
        switch (chattsType)
        {
            case (int)CHARTS_TYPE.GOLD:
                _UpdateText.Text = "[#00ff00]" + "消费总数";
                break;
            case (int)CHARTS_TYPE.PVP:
                _UpdateText.Text = "[#00ff00]" + "职业";
                break;
            case (int)CHARTS_TYPE.EQUIP:
                _UpdateText.Text = "[#00ff00]" + "GS";
                break;
            case (int)CHARTS_TYPE.BATTLE:
                _UpdateText.Text = "[#00ff00]" + "职业";
                break;
            case (int)CHARTS_TYPE.STAR:
                _UpdateText.Text = "[#00ff00]" + "五星副本";
                break;
        }
    }

    /// <summary>
    /// 排行榜内容显示
    /// </summary>
    public void ChartsLogic()
    {
        // ChartsLogic never clears the list, so every entry still in the cache becomes a new row
        // appended after the existing ones.
        updateText();
        // 除去第一页数据前的数据
        if (currentPage >= 1 && _chatsCache.Count >= 20)
        {
            // Drops the leading currentPage*20 entries at 20 per page; with currentPage 1 and 45
            // entries, the first 20 go and 25 remain. Fewer than 20 entries skips the trim and
            // leaves currentPage as it is.
            for (int i = 0; i < currentPage * 20; i++)
            {
                _chatsCache.RemoveAt(0);
            }
            currentPage = 0;
        }
        // 将最后一条数据做为玩家个人的数据
        if (oldPage == 0)
        {
            // Runs only on the first page, which takes the last entry as the player's own
            // standing, so the cache must hold at least one entry here; the level shown comes from
            // local login data rather than from the entry.
            tagChartsInfo Self = (tagChartsInfo)_chatsCache[_chatsCache.Count - 1];

            userRanking.Text = Self.dwRate.ToString();
            userLevel.Text = GameDatas.tServerUserData.c_gr_l.dwLevel.ToString();
            switch (chattsType)
            {
                case (int)CHARTS_TYPE.GOLD:
                    userIntegration.Text = Self.dwData.ToString();
                    break;
                case (int)CHARTS_TYPE.PVP:
                case (int)CHARTS_TYPE.BATTLE:
                    // PVP and BATTLE show the player's occupation name from DT_Occupation, and ID
                    // 0 shows the no-occupation text; if the query returns several rows the last
                    // one wins, and no rows leaves the previous text.
                    int pOw = GameDatas.tServerUserData.c_gr_l.cbOccupation;
                    if (pOw == 0)
                    {
                        userIntegration.Text = "无职业";
                    }
                    else
                    {
                        string sql_1 = " SELECT  OccupationName FROM DT_Occupation WHERE OccupationId = @occupationId";
                        SqliteCommand command_1 = ClientSqllite.db.SqlConnection().CreateCommand();
                        command_1.CommandText = sql_1;
                        command_1.Parameters.AddWithValue("@occupationId", GameDatas.tServerUserData.c_gr_l.cbOccupation.ToString());
                        SqliteDataReader reader_1 = command_1.ExecuteReader();
                        while (reader_1.Read())
                        {
                            userIntegration.Text = reader_1.GetString(reader_1.GetOrdinal("OccupationName"));
                        }
                    }
                    break;
                case (int)CHARTS_TYPE.EQUIP:
                    userIntegration.Text = Self.dwData.ToString();
                    break;
                case (int)CHARTS_TYPE.STAR:
                    userIntegration.Text = Self.dwData.ToString();
                    break;
            }

            userName.Text = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));
            _chatsCache.RemoveAt(_chatsCache.Count - 1);   // 把玩家自己排除出来
        }


        int idx = 0;
        // One row per remaining entry: CreateItem appends a copy of the template, and
        // GetItem(Count - 1) fetches that new row so it can be filled.
        foreach (tagChartsInfo _cache in _chatsCache)
        {

            _chatsList.CreateItem(_chatslistItem.gameObject);              // CreateItem创建
            UIListItemContainer obj = (UIListItemContainer)_chatsList.GetItem(_chatsList.Count - 1);
            PaiHangItem item = obj.GetComponent<PaiHangItem>();

            item.SetUserName(GameTools.CstringZero(_cache.szName, _cache.cbSzLength));
            item.SetUserLevel("");

            switch (chattsType)
            {
                case (int)CHARTS_TYPE.GOLD:
                    item.SetUserIntegration(_cache.dwData.ToString());
                    break;
                case (int)CHARTS_TYPE.PVP:
                case (int)CHARTS_TYPE.BATTLE:
                    // Same occupation lookup as for the player's row, keyed by this entry's own
                    // cbOccupation and run once per row.
                    int pOccupation = 0;
                    pOccupation = (int)_cache.cbOccupation;
                    if (pOccupation == 0)
                    {
                        item.SetUserIntegration("无职业");
                    }
                    else 
                    {
                        string sql_1 = " SELECT  OccupationName FROM DT_Occupation WHERE OccupationId = @occupationId";
                        SqliteCommand command_1 = ClientSqllite.db.SqlConnection().CreateCommand();
                        command_1.CommandText = sql_1;
                        command_1.Parameters.AddWithValue("@occupationId", pOccupation.ToString());

                        SqliteDataReader reader_1 = command_1.ExecuteReader();
                        while (reader_1.Read())
                        {
                            item.SetUserIntegration(reader_1.GetString(reader_1.GetOrdinal("OccupationName")));
                        }
                    }
                    break;
                case (int)CHARTS_TYPE.EQUIP:
                    item.SetUserIntegration(_cache.dwData.ToString());
                    break;
                case (int)CHARTS_TYPE.STAR:
                    item.SetUserIntegration(_cache.dwData.ToString());
                    break;
           
            }

            item.SetUserLevel(_cache.dwUserLevel.ToString());
            item.SetUserRanking(_cache.dwRate.ToString());


            // Every entry is checked, so the logged-in player's row is highlighted on whichever
            // page it appears.
            if (_cache.dwUserId == GameDatas.tServerUserData.c_gr_l.dwUserID)
            {
                item.SetCurrentSpriteRender(true);
            }
            else
            {
                item.SetCurrentSpriteRender(false);
            }
            item.SetUserLevel(_cache.dwUserLevel.ToString());
            idx++;

        }
        // The screen lock is released here only when IsBring is set, and ChartsRadioDelegate sets
        // it to false; panelSucessDel also releases the lock when the navigation panel changes.
        if (IsBring)
        {
            closeScreenLock();
        }
    }

    /// <summary>
    /// Renders the cache, then sends the dismiss and bring-in navigation messages with the
    /// dictionaries from initNavigationArray; ViewUpdateChartsSave renders only.
    /// </summary>
    public void ViewUpdateCharts()
    {
        // 处理排行榜界面当前显示的内容
        ChartsLogic();
        ViewNavigation(NAVIGATION_MESSAGE.NAV_DISMISS, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.NAV_BRINGIN, _BringIn);
    }
    public void ViewUpdateChartsSave()
    {

        ChartsLogic();
    }

    public void initDelegate()
    {
        // A single request body serves every send; only its dwPage changes, reset to 0 on a tab
        // change and raised for each further page.
        cmd_gr_RequestCharts = new CMD_GR_RequestCharts();

        _Charts_Radio_Btn.SetValueChangedDelegate(ChartsRadioDelegate);
        _GoldBtn.SetValueChangedDelegate(goldBtnDelegate);
        _GoldBtn.Data = (int)CHARTS_TYPE.GOLD;

        _PvpBtn.SetValueChangedDelegate(pvpBtnDelegate);
        _PvpBtn.Data = (int)CHARTS_TYPE.PVP;

        _EquipBtn.SetValueChangedDelegate(equipBtnDelegate);
        _EquipBtn.Data = (int)CHARTS_TYPE.EQUIP;

        _BattleBtn.SetValueChangedDelegate(battleBtnDelegate);
        _BattleBtn.Data = (int)CHARTS_TYPE.BATTLE;

        _StarBtn.SetValueChangedDelegate(starBtnDelegate);
        _StarBtn.Data = (int)CHARTS_TYPE.STAR;
        
        _chatsList.SetInputDelegate(chtsListDelegate);
		
		_NavigationPanel.SetValueChangedDelegate(panelSucessDel);
    }
	
	/// <summary>
	/// Runs when the navigation panel changes state: it replays the panel animation from the PvP
	/// button's position and releases the screen lock.
	/// </summary>
	public void panelSucessDel (IUIObject obj)
	{
		setTrans (_PvpBtn.transform.position);
		closeScreenLock();
	}
    /// <summary>
    /// Asks for the next page when the list is released at its end while holding exactly
    /// (currentPage + 1 + oldPage) * 20 rows. Example: a first page of 20 rows with both counters
    /// at 0 gives 20 == 20, so both become 1 and page 1 is requested; after ChartsLogic trims, the
    /// next check needs 40 rows. A short page never matches, so no further request follows it.
    /// </summary>
    public void chtsListDelegate(ref POINTER_INFO ptr)
    {
        // 滑动到列表末尾则加载更多数据
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (_chatsCache.Count > 0)
            {
                Debug.Log("page : " + (currentPage + 1 + oldPage) * 20 + " " + _chatsList.Count + " " + oldPage);
                if (_chatsList.Count == ((currentPage + 1 + oldPage) * 20) && _chatsList.ScrollPosition >= 1.0f)
                {
                    currentPage = currentPage + 1;
                    oldPage++;
                    // dwPage must be set before sending, because CmdToServer serializes the shared
                    // request body as it stands.
                    cmd_gr_RequestCharts.dwPage = (uint)oldPage;
                    CmdToServer(chattsType);
                }
            }
        }
    }
    /// <summary>
    /// Detaches the handler of the tab for the given type and re-attaches the other four; a type
    /// outside the enum changes nothing.
    /// </summary>
    public void checkButton(int type)
    {
        switch (type)
        {
            case (int)CHARTS_TYPE.GOLD:
                _GoldBtn.RemoveValueChangedDelegate(goldBtnDelegate);

                _PvpBtn.SetValueChangedDelegate(pvpBtnDelegate);
                _EquipBtn.SetValueChangedDelegate(equipBtnDelegate);
                _BattleBtn.SetValueChangedDelegate(battleBtnDelegate);
                _StarBtn.SetValueChangedDelegate(starBtnDelegate);
                break;
            case (int)CHARTS_TYPE.PVP:
                _GoldBtn.SetValueChangedDelegate(goldBtnDelegate);

                _PvpBtn.RemoveValueChangedDelegate(pvpBtnDelegate);
                _EquipBtn.SetValueChangedDelegate(equipBtnDelegate);
                _BattleBtn.SetValueChangedDelegate(battleBtnDelegate);
                _StarBtn.SetValueChangedDelegate(starBtnDelegate);
                break;
            case (int)CHARTS_TYPE.EQUIP:
                _GoldBtn.SetValueChangedDelegate(goldBtnDelegate);
                _PvpBtn.SetValueChangedDelegate(pvpBtnDelegate);

                _EquipBtn.RemoveValueChangedDelegate(equipBtnDelegate);
                _BattleBtn.SetValueChangedDelegate(battleBtnDelegate);
                _StarBtn.SetValueChangedDelegate(starBtnDelegate);
                break;
            case (int)CHARTS_TYPE.BATTLE:
                _GoldBtn.SetValueChangedDelegate(goldBtnDelegate);
                _PvpBtn.SetValueChangedDelegate(pvpBtnDelegate);
                _EquipBtn.SetValueChangedDelegate(equipBtnDelegate);

                _BattleBtn.RemoveValueChangedDelegate(battleBtnDelegate);
                _StarBtn.SetValueChangedDelegate(starBtnDelegate);
                break;
            case (int)CHARTS_TYPE.STAR:
                _GoldBtn.SetValueChangedDelegate(goldBtnDelegate);
                _PvpBtn.SetValueChangedDelegate(pvpBtnDelegate);
                _EquipBtn.SetValueChangedDelegate(equipBtnDelegate);
                _BattleBtn.SetValueChangedDelegate(battleBtnDelegate);

                _StarBtn.RemoveValueChangedDelegate(starBtnDelegate);
                break;

        }
    }
    /// <summary>
    /// Switching to the gold tab plays the animation and click sound, clears the rows and cache,
    /// resets both counters and dwPage to 0, requests page 0 and only then records the tab. The
    /// PVP, EQUIP, BATTLE and STAR handlers below repeat these steps for their own type.
    /// </summary>
    public void goldBtnDelegate(IUIObject obj)
    {
        setTrans(obj.transform.position);

        UpdataeGameAudio(MUSIC.BUTTON);
        _chatsList.ClearList(true);
        _chatsCache.Clear();

        currentPage = 0;
        oldPage = 0;
        cmd_gr_RequestCharts.dwPage = 0;


        CmdToServer((int)CHARTS_TYPE.GOLD);
        chattsType = (int)CHARTS_TYPE.GOLD;
        checkButton(chattsType);
    }

    public void pvpBtnDelegate(IUIObject obj)
    {
        setTrans(obj.transform.position);
        UpdataeGameAudio(MUSIC.BUTTON);

        _chatsList.ClearList(true);
        _chatsCache.Clear();

        currentPage = 0;
        oldPage = 0;
        cmd_gr_RequestCharts.dwPage = 0;


        CmdToServer((int)CHARTS_TYPE.PVP);
        chattsType = (int)CHARTS_TYPE.PVP;
        checkButton(chattsType);
    }

    public void equipBtnDelegate(IUIObject obj)
    {
        setTrans(obj.transform.position);
        UpdataeGameAudio(MUSIC.BUTTON);
        _chatsList.ClearList(true);
        _chatsCache.Clear();

        currentPage = 0;
        oldPage = 0;
        cmd_gr_RequestCharts.dwPage = 0;


        CmdToServer((int)CHARTS_TYPE.EQUIP);
        chattsType = (int)CHARTS_TYPE.EQUIP;
        checkButton(chattsType);
    }

    public void battleBtnDelegate(IUIObject obj)
    {
        setTrans(obj.transform.position);
        UpdataeGameAudio(MUSIC.BUTTON);

        _chatsList.ClearList(true);
        _chatsCache.Clear();

        currentPage = 0;
        oldPage = 0;
        cmd_gr_RequestCharts.dwPage = 0;


        CmdToServer((int)CHARTS_TYPE.BATTLE);
        chattsType = (int)CHARTS_TYPE.BATTLE;
        checkButton(chattsType);
    }

    public void starBtnDelegate(IUIObject obj)
    {
        setTrans(obj.transform.position);
        UpdataeGameAudio(MUSIC.BUTTON);

        _chatsList.ClearList(true);
        _chatsCache.Clear();

        currentPage = 0;
        oldPage = 0;
        cmd_gr_RequestCharts.dwPage = 0;


        CmdToServer((int)CHARTS_TYPE.STAR);
        chattsType = (int)CHARTS_TYPE.STAR;
        checkButton(chattsType);
    }
    /// <summary>
    /// Acts only when the radio button turns on: it switches the navigation mapping to the PvP
    /// charts panel, rebuilds the navigation dictionaries, resets paging and contents, clears
    /// IsBring and opens on the PVP tab.
    /// </summary>
    public void ChartsRadioDelegate(IUIObject obj)
    {
        UIRadioBtn radio = (UIRadioBtn)obj;
        if (radio.Value)
        {
            UpdataeGameAudio(MUSIC.BUTTON);

            ViewInitRadio(NAVIGATION_MESSAGE.NAV_CHANGE_RADIO_MAPPING, PANEL_MGR_TYPE.PNLMGR_CHARTS_PVP);
            delegateType = 0;//  声望临时用  (登陆系统)
            panelType = (int)CHARTS_TYPE.PVP; //  声望排行   

            initNavigationArray(panelType);

            oldPage = 0;
            currentPage = 0;
            cmd_gr_RequestCharts.dwPage = (uint)currentPage;

            _chatsList.ClearList(true);
            _chatsCache.Clear();

            IsBring = false;               // 不是第一次进入排行榜
            
            chattsType = (int)CHARTS_TYPE.PVP;
            CmdToServer((int)CHARTS_TYPE.PVP);
            checkButton(chattsType);
        }
    }
    /// <summary>
    /// Builds the bring-in, dismiss and bring-in-back dictionaries, each holding one array under
    /// key 0, for the navigation messages that ViewUpdateCharts sends.
    /// </summary>
    public void initNavigationArray(int type)
    {
        BringInPkg = new int[2] { 25, 24 };
        DissMissPkg = new int[1] { 1 };
        BringInBackPgk = new int[1] { 1 };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    /// <summary>
    /// Rebuilds the three dictionaries from the arrays left by the last initNavigationArray call
    /// without creating new arrays.
    /// </summary>
    public void initNavigationBackArray (int type)
    {
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
    /// <summary>
    /// Ticks the state machine every frame, so Start must have created it first.
    /// </summary>
    private void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<Charts> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        // Passes every telegram to the state machine and returns its result.
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// Cmd协议编码请求
    /// </summary>
    /// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        print(("向服务器要第 " + cmd_gr_RequestCharts.dwPage + " 页面数据"));

        // Serializes the shared request body with its current dwPage and wraps it in a
        // SystemPackage; the main command is this entity's ID, the sub-command is the tab type and
        // the size is cast to ushort. The package goes out with no delay from this entity's ID to
        // receiver 1001 as message 2000.
        byte[] by_cmd_gr_LevelReward = GameTools.StructToBytes(cmd_gr_RequestCharts);
        SystemPackage system_package = new SystemPackage();
        system_package.state = GameDatas.sGameState;
        system_package.wMainCmdID = (ushort)ID();
        system_package.wSubCmdID = (ushort)m_wSubCode;
        system_package.wDataSize = (ushort)by_cmd_gr_LevelReward.Length;
        system_package.dataObj = by_cmd_gr_LevelReward;

        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), 1001, 2000, this, system_package);  // 填入数组包
    }

}
