/*
 * Shows an achievement page. Names and descriptions are read once from the local DT_AchvmntTskInf
 * table, and FrnUpdate merges them by ID with the finished records in _FrnReceivceDataCache to
 * build list rows, a finished count and a progress bar. Pressing the achievement radio button
 * builds navigation data and sends a request carrying the player's user ID, and HandleMessage
 * forwards incoming telegrams to the state machine. Selecting a row highlights it and shows its
 * description and finish time, and each achievement counts as 10 points in the totals.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;
using System.Text;

public class Fruition : BaseGameEntity
{
    public UIPanel _frnPnael;            // 头部动画的panel
    public UIProgressBar _frnBar;       //   成就进度条
    public SpriteText _frnBarText;     //    成就进度条文本
    public UIRadioBtn frnButton;      //  成就按钮
    public SpriteText _finishText;   //   已完成成就数量
    public SpriteText _levelText;  //成就等级
    public SpriteText _frnDta;
    public SpriteText _frnTimeDta;

    public CMD_GR_RequestFruitionInfo cmd_gr_frninfo; // 成就 协议
    public CMD_GR_FruitionInfo cmd_gr_fruCache;
    public int path;
    
    /// <summary>
    /// Holds FrnData records in table order; FrnUpdate writes each record's FinishTime back, and
    /// index 0 supplies the description shown first.
    /// </summary>
    public ArrayList _frnDataCache; // 成就缓存
	public ArrayList _FrnReceivceDataCache;
    private StateMachine<Fruition> m_pStateMachine;
    public UIScrollList _scrollList;      //  成就成就列表
	public bool isReceivce;
	public GameObject _fruItem;
	/// <summary>
	/// Number of achievement rows read from the table; the totals show it multiplied by 10.
	/// </summary>
	public int frnCount;
	
	
	public Fruition ()
	{
		
	}
	
	/// <summary>
	/// Creates the state machine before registering with EntityManager so forwarded messages find
	/// it; 203 is the entity ID and the main command ID of requests.
	/// </summary>
	private void Start ()
	{
		m_pStateMachine = new StateMachine<Fruition>(this);
		
		SetID(203);
		
		// 设置当前的情况为全局状态
		m_pStateMachine.SetGlobalStateState(Fruition_Global.Instance());
		m_pStateMachine.SetCurrentState(Fruition_Idle.Instance());
		
		EntityManager.Instance().RegisterEntity(this);
		initDelegate();
	}
	
	/// <summary>
	/// Resets the header to zero progress, loads every achievement row (ID, Name, Description) into
	/// _frnDataCache and shows 0 out of frnCount*10 points.
	/// </summary>
	public void initDelegate ()
	{
		_levelText.Text = "0";
        _frnBar.Value = 0;
        _frnBarText.Text = "0%";
		
		isReceivce = false;                  // 成就cmdToserver
 		
		_FrnReceivceDataCache = new ArrayList ();

        _frnDataCache = new ArrayList();      // 成就缓存
        frnButton.SetValueChangedDelegate(primFrnDelegate);
		
		string str = "SELECT * FROM DT_AchvmntTskInf ";
		
		SqliteTransaction transaction = ClientSqllite.db.SqlConnection().BeginTransaction();

        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(str);

        transaction.Commit();
		
		frnCount = 0;

        while (reader.Read())
        {
			FrnData frnData = new FrnData ();
			frnData.id = reader.GetInt32(reader.GetOrdinal("ID"));
			frnData.Name = reader.GetString(reader.GetOrdinal("Name"));
			frnData.Description = reader.GetString(reader.GetOrdinal("Description"));
			
			_frnDataCache.Add (frnData);
        }
		
		frnCount  = _frnDataCache.Count;         // 成就总数
		// With 12 rows this reads 0/120.
		_finishText.Text = "0/"+frnCount * 10f;                     // 个人完成数量
		_frnPnael.SetValueChangedDelegate(frnPnaelDel);
	}
	
	public void frnPnaelDel(IUIObject obj)
	{
		closeScreenLock();
	}
	
	/// <summary>
	/// Acts only when the radio button turns on.
	/// </summary>
	public void primFrnDelegate(IUIObject obj)
	{
        UIRadioBtn radio = (UIRadioBtn)obj;
        if (radio.Value)
        {
        	UpdataeGameAudio(MUSIC.BUTTON);
            NavigationBack();
        }
	}

	
	/// <summary>
	/// Builds the navigation dictionaries and sends sub-command 1; CmdToServer builds its own
	/// request body with the same user ID.
	/// </summary>
	public void NavigationBack ()
	{
        initNavigationArray();
        cmd_gr_frninfo = new CMD_GR_RequestFruitionInfo();
        cmd_gr_frninfo.dwUserId = GameDatas.tServerUserData.c_gr_l.dwUserID;
        
        CmdToServer(1);
	}
	
	private void Update ()
	{
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<Fruition> GetFSM ()
	{
		return m_pStateMachine;
	}
	
	public void ViewUpdateFruition ()
	{
		// ViewUpdateFruition and ViewUpdateFruitionSave both restart FrnUpdate as a coroutine.
		StartCoroutine (FrnUpdate());
	}
	
	public void ViewUpdateFruitionSave()
	{
		StartCoroutine (FrnUpdate());
	}
	
	IEnumerator FrnUpdate()
	{
		// Rebuilds the list from scratch. Each achievement takes the time of the first received
		// record with the same ID: an empty time means unfinished and shows 0 points, otherwise 10
		// points and finished. At least one achievement is expected, since the header reads
		// _frnDataCache[0] and the bar divides by frnCount * 10.
		_scrollList.ClearList (true);
		
		_frnTimeDta.Text = string.Empty;
		
		int finishCount = 0;
		for (int i = 0; i < _frnDataCache.Count; i ++)
		{
			string time = string.Empty;
			for (int j = 0; j < _FrnReceivceDataCache.Count; j ++)
			{
				FrnReceivceData frnRecv = (FrnReceivceData)_FrnReceivceDataCache[j];
				// A finished record matches by the table's ID column.
				if (frnRecv.id == ((FrnData)_frnDataCache[i]).id)
				{
					time = frnRecv.time;
					
					break;
				}
			}
			
			FrnData frnData = (FrnData)_frnDataCache[i];
			
			GameObject obj = (GameObject)Instantiate (_fruItem);
			obj.name = string.Empty + i;
			
			chengjiuItem item = obj.GetComponent<chengjiuItem>();
			item.setFrnName (frnData.Name);
			
			// The first row starts out selected, with a black name.
			if(i == 0)
			{
				item.SetNameColor("[#000000]");
			}
			else 
			{
				item.SetNameColor("[#ffffff]");
			}

			if (time == string.Empty)
			{
				// Unfinished rows store an empty FinishTime rather than null, so the later null
				// checks pass for them and only the red colour tag is written.
				frnData.FinishTime = string.Empty;
				
				item.setFrnNum("0"+string.Empty);
				item.setFrnResult(false);
			}
			else 
			{
				finishCount ++;
				
				frnData.FinishTime = time;
				
				item.setFrnNum("10"+string.Empty);
				item.setFrnResult(true);
			}
			// The record, now carrying its finish time, goes back into the cache and is attached
			// to the row so listDelegate can read it.
			_frnDataCache[i] = frnData;
			item.setIemDelegate(listDelegate, frnData);
			
			_scrollList.AddItem(obj);
		}
		
		// Example: 3 of 12 finished gives 30/120, a bar value of 0.25 and 25%; with 1 of 3,
		// FloorToInt turns 33.3 into 33.
		_finishText.Text = (finishCount * 10) + "/" + (frnCount * 10);
		_frnBar.Value = (finishCount * 10) /(frnCount * 10f);
         _frnBarText.Text = Mathf.FloorToInt(_frnBar.Value * 100) + "%";
		
		FrnData frnDescData = (FrnData)_frnDataCache[0];

		_frnDta.Text = "[#9a5624]" + frnDescData.Description;
		if (frnDescData.FinishTime != null)
		{
			string time = "[#ff0000]" + frnDescData.FinishTime;
			_frnTimeDta.Text = time;
			_frnDta.Text = "[#9a5624]" + frnDescData.Description;
		}
		
		// Resumes on a later frame, after which the list is scrolled to the top and its first row
		// highlighted.
		yield return _scrollList;
	
		_scrollList.ScrollListTo(0);
		_scrollList.LateUpdate();
		
		if (_scrollList.Count != 0)
		{
			UIListItemContainer obj = (UIListItemContainer)_scrollList.GetItem (0);
			chengjiuItem item = obj.GetComponent<chengjiuItem>();
			chagneColor(item._itemButton);
		}
		
		ViewNavigation (NAVIGATION_MESSAGE.NAV_DISMISS, _DissMiss);
		ViewNavigation (NAVIGATION_MESSAGE.NAV_BRINGIN, _BringIn);
	}
	
	public void chagneColor (UIListItem btn)
	{
		// Resets every row to white text with no background, then gives the row whose button is
		// btn (compared by reference) its background and black text.
		for (int i = 0; i < _scrollList.Count; i++)
		{
			UIListItemContainer obj = (UIListItemContainer)_scrollList.GetItem (i);
			chengjiuItem item = obj.GetComponent <chengjiuItem>();
			
			item.SetNameColor("[#ffffff]");
			item.SetFrnNumColor("[#ffffff]");
			
			if (btn != item._itemButton)
			{
				item.SetSpriteBg(false);
			}
			else 
			{
				item.SetSpriteBg (true);
				
				item.SetNameColor("[#000000]");
				item.SetFrnNumColor("[#000000]");
			}
		}
	}
	
	public void listDelegate (IUIObject obj)
	{
		// Expects the pressed item's Data to be the FrnData attached in FrnUpdate; it highlights
		// that row and shows its description and, in red, its finish time.
		UpdataeGameAudio(MUSIC.BUTTON);
		
		UIListItem _item = (UIListItem)obj;
		
		chagneColor (_item);
		
		FrnData frnDescData = (FrnData)_item.Data;
		
        _frnDta.Text = "[#9a5624]" + frnDescData.Description;
		
		_frnTimeDta.Text = string.Empty;
		if (frnDescData.FinishTime != null)
		{
			_frnTimeDta.Text = "[#ff0000]" + frnDescData.FinishTime;
		}
		_scrollList.UpdateCamera();
	}
	
	public override bool HandleMessage (Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	 
    public void CmdToServer(int m_wSubCode)
    {
		// Packs a request with the player's user ID into a SystemPackage, with this entity's ID as
		// main command and m_wSubCode as sub-command, and dispatches it with no delay to receiver
		// 1001 as message 2000.
		CMD_GR_RequestFruitionInfo request = new CMD_GR_RequestFruitionInfo ();
        request.dwUserId = GameDatas.tServerUserData.c_gr_l.dwUserID;

        byte[] by_cmd_gr_LevelReward = GameTools.StructToBytes(request);
        SystemPackage system_package = new SystemPackage();
        system_package.state = GameDatas.sGameState;
        system_package.wMainCmdID = (ushort)ID();
        system_package.wSubCmdID = (ushort)m_wSubCode;
        system_package.wDataSize = (ushort)by_cmd_gr_LevelReward.Length;
        system_package.dataObj = by_cmd_gr_LevelReward;
        
        MessageDispatcher.Instance().DispatchMessage(0.0f, this.ID(), 1001, 2000, this, system_package);
    }
    public void initNavigationArray()
    {
        // Builds the bring-in, dismiss and bring-in-back dictionaries, one array each under key 0,
        // used by the navigation messages at the end of FrnUpdate.
        BringInPkg = new int[2] { 53, 15 };
	     DissMissPkg = new int[1] { 1 };
         BringInBackPgk = new int[1] { 1 };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }    
}
