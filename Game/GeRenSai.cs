/*
 * Drives an arena panel: it unpacks a server byte block into the player's own rank, countdown and
 * remaining count, a list of past fight reports and up to one row per challenger slot, then sends
 * server commands when buttons are pressed. Start registers the object with EntityManager and
 * builds a state machine that Update ticks and HandleMessage feeds. Read starts ReadData, which
 * expects jingJiData to be filled first. It loads the bundle and walks the bytes in a fixed order:
 * head, then reports, then players. Button listeners pack an id into panelType-specific byte
 * fields and call Navigation, which rebuilds the panel arrays before sending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Runtime.InteropServices;
using EasyMotion2D;
public class GeRenSai : BaseGameEntity
{
    /// <summary>
    /// Created in Start and ticked every frame by Update, so HandleMessage must not run before
    /// Start.
    /// </summary>
    StateMachine<GeRenSai> m_pStateMachine;
	/// <summary>
	/// Raw arena reply read by ReadData; it must hold at least the head plus every report and
	/// player record counted in the head.
	/// </summary>
	[HideInInspector]public byte[] jingJiData;
	[HideInInspector]public GameObject btnPoint;
	public UIButton btnPrefab;
	public Transform grsBtnParent;
	/// <summary>
	/// Set to 0 by GeRenSaiBtnListener once its navigation has been sent.
	/// </summary>
	[HideInInspector]public int delegateType;
	/// <summary>
	/// Selects the branch in Navigation and initNavigationArray: 17 opens the panel, 18 sends a
	/// challenge, 19 opens a report.
	/// </summary>
	[HideInInspector]public int panelType;

	/// <summary>
	/// These five arrays are parallel, indexed by challenger slot, and ClearXuanShouData walks them
	/// by the length of tiaozhans.
	/// </summary>
	public SpriteText[] names;
	public SpriteText[] levels;
	public SpriteText[] types;
	public SpriteText[] paimings;
	public UIButton[] tiaozhans;
	public Transform[] aaPoints;
	

    public UIScrollList zhanbaoList;
    public GameObject zhanbaoObj;
	[HideInInspector]public GameObject tempZhanbaoObj;
	[HideInInspector]public ZBItem zhanbaoItem;

    public SpriteText paimingSelf;
    public SpriteText tiaozhanCD;
	/// <summary>
	/// Seconds left on the challenge countdown; DaoJiShi lowers it once per second and
	/// OnApplicationPause subtracts the time spent paused.
	/// </summary>
	[HideInInspector]public int tiaoZhanCDCount;

    public SpriteText brsyNum;
   
    
	/// <summary>
	/// Packed ZhanBaoId bytes, written by ZhanBaoBtnListener and sent by Navigation case 19.
	/// </summary>
	[HideInInspector]public byte[] _tempBytezhanbaoId;
	/// <summary>
	/// Packed TiaoZhanUserId bytes, written by TiaoZhanBtnListener and sent by Navigation case 18.
	/// </summary>
	[HideInInspector]public byte[] _tempByteUserId;
	
	public static GeRenSai mInstance;

    private BundleLoader loader;

	/// <summary>
	/// Prefab cache keyed by asset name such as "Warrior6", so later challengers of the same look
	/// skip the bundle load.
	/// </summary>
	public Hashtable _animTable;
	public int jjcishu;
	void Awake(){
		// Set in Awake so other code can reach the panel before Start has run.
		mInstance = this;
	}
	
	// Use this for initialization
	void Start ()
    {
		_animTable = new Hashtable();
        loader = new BundleLoader();
        m_pStateMachine = new StateMachine<GeRenSai>(this);
        // Fixed entity id; Navigation passes ID() with every server command.
        SetID(237);
        m_pStateMachine.SetGlobalStateState(GeRenSai_Global.Instance());
        m_pStateMachine.SetCurrentState(GeRenSai_Idle.Instance()); 
        // Registering lets telegrams reach HandleMessage, which forwards them to the state
        // machine.
        EntityManager.Instance().RegisterEntity(this);
		
	}

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<GeRenSai> GetFSM()
    {
        return this.m_pStateMachine;
    }

    public override bool  HandleMessage(Telegram telegram)
    {
 	 return this.m_pStateMachine.HandleMessage(telegram);
    }
    public static void Des()
    {
        // Destroys every scene object tagged "anim", whichever panel created it.
        GameObject[] tempM = GameObject.FindGameObjectsWithTag("anim");
        for (int i = 0; i < tempM.Length; i++)
        {
            Destroy(tempM[i].gameObject);
        }
    }
	public void ClearXuanShouData(){

		// Blanks each slot and disables its button, so slots left without a player in ReadData
		// stay empty and cannot be pressed.
		for(int i = 0; i < tiaozhans.Length; i++){
			names[i].Text = string.Empty;
			levels[i].Text = string.Empty;
			types[i].Text = string.Empty;
			paimings[i].Text = string.Empty;
			
			tiaozhans[i].controlIsEnabled = false;
		}
		
	}
	/// <summary>
	/// Fills one challenger slot; the picture loads in a coroutine, while the labels and the button
	/// are set in the same call.
	/// </summary>
	public void SetXuanShouInfo(int _tempI, byte[] _tempBytes, int _tempLevel, int _tempType, int _tempPaiMing, int _tempTiaoZhanBtnData, int _tempItemLv){

		SetXuanShouName(_tempI, _tempBytes);
		SetXuanShouLevel(_tempI, _tempLevel);
		SetXuanShouType(_tempI, _tempType);
		StartCoroutine(SetXuanShouPicture(_tempI, _tempType, _tempLevel, _tempItemLv));
		SetXuanShouPaiMing(_tempI, _tempPaiMing);
		SetTiaoZhanBtnData(_tempI, _tempTiaoZhanBtnData);
	}

	
   
    public void SetXuanShouName(int _tempI, byte[] _tempBytes)
    { 
        // The name arrives as UTF-16 bytes and is decoded with Encoding.Unicode before
        // GameTools.CstringZero processes it.
        string name = GameTools.CstringZero(Encoding.Unicode.GetString(_tempBytes));
		names[_tempI].Text = "[#885214]"+name+"[#]";
    }

     public void SetXuanShouLevel(int _tempI, int _tempLevel)
    {
         string level = "Lv"+_tempLevel;
		levels[_tempI].Text = "[#885214]"+level+"[#]";
    }
     public IEnumerator SetXuanShouPicture(int _tempI, int _tempType, int _tempLevel, int _tempItemLv)
    {
        string actorType = string.Empty;
        switch ((ACTORS_TYPE)_tempType)
        {
            case ACTORS_TYPE.WARRIOR: 
                actorType = "Warrior";break;
            case ACTORS_TYPE.BOXER:
                actorType = "Boxer"; 
                break;
            case ACTORS_TYPE.PHYSICIAN:
                actorType = "Physician";
                break;
            case ACTORS_TYPE.PRIEST:
                actorType = "Priest";
                break;
            case ACTORS_TYPE.SAGES:
                actorType = "Sages";
                break;
            case ACTORS_TYPE.ARCHERS:
                actorType = "Archers";
                break;
			default:
				actorType = ""+_tempType;
				break;
        }
		// Item level 80 or more picks tiers 5–8 and ignores player level. Below 80 the player
		// level picks tiers 1–4. For example, item level 150 gives 6, and item level 40 with
		// player level 25 gives 3.
		int levelNum = 0;
        if(_tempItemLv >= 80)
        {
            if(_tempItemLv >= 225)
            {
                levelNum = 8;
            }
            else if(_tempItemLv >= 180)
            {
                levelNum = 7;
            }	
            else if(_tempItemLv >= 135)
            {
                levelNum = 6;
            }
            else
            {
                levelNum = 5;

            }
        }
        else
        {
            if( _tempLevel>= 31)
            {
                levelNum = 4;
            }
            else if( _tempLevel >= 21)
            {
                levelNum = 3;
            }	
            else if( _tempLevel >= 11)
            {
                levelNum = 2;
            }
            else
            {
                levelNum = 1;
            }

        }
		
		Debug.Log ("tiaozhan角色类型 : " + actorType + " tiaozhan角色等级 : "+levelNum + " 装备等级 "+_tempItemLv);
		// The asset name is the type name followed by the tier, e.g. "Warrior6". An unknown type
		// uses its number instead, so type 99 at tier 5 becomes "995".
		yield return StartCoroutine(loadActor(_tempI, actorType, levelNum));
    }
	
	public IEnumerator loadActor(int _tempI, string actorType, int levelNum){
		string AssetName = actorType+levelNum;
		GameObject _tempObjPrefab = null;
		bool IsClone = false;
		Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@key "+_animTable.Count);
		// A cache hit sets IsClone and skips the bundle load. A miss loads synchronously from
		// gerenSaveBundle, before this coroutine first yields.
		foreach (DictionaryEntry de in _animTable){
			if(de.Key.Equals(AssetName)){
				_tempObjPrefab = (GameObject)de.Value;
				Debug.LogWarning("有相同的了................");
				IsClone = true;
				break;
			}
		}
		if(IsClone == false){
			yield return _tempObjPrefab = (GameObject)loader.gerenSaveBundle.Load(AssetName, typeof(GameObject));
		}
		// Only new names are added, so a cache hit never adds a duplicate key.
		if(_animTable.ContainsKey(AssetName) == false){
			Debug.LogWarning("加入动画 "+!_animTable.ContainsKey(AssetName) + " " +AssetName);
			_animTable.Add(AssetName, _tempObjPrefab);
		}
		
		

        SpriteAnimation _tempA = _tempObjPrefab.GetComponent<SpriteAnimation>();
        // The copy is placed at and parented to the slot's anchor, so it moves with the panel and
        // is removed with that anchor.
        SpriteAnimation _tempActorTypeShow = (SpriteAnimation)Instantiate(_tempA, aaPoints[_tempI].position, Quaternion.identity);
        _tempActorTypeShow.transform.parent = aaPoints[_tempI];
        SpriteRenderer _tempRender = _tempActorTypeShow.GetComponent<SpriteRenderer>();
        _tempRender.localScale = new Vector2(0.3f, 0.3f);

        // Clips are named after the asset with a "_stay" suffix, so each prefab needs a clip named
        // that way.
        _tempActorTypeShow.Play(AssetName+"_stay");
        yield return _tempActorTypeShow;

	}

	
	
	
     public void SetXuanShouType(int _tempI, int _tempType)
     {
        string type = string.Empty;
        // Unlike the picture, an unlisted type leaves the label empty instead of showing the
        // number.
        switch ((ACTORS_TYPE)_tempType)
        {
            case ACTORS_TYPE.WARRIOR: type = "战士"; break;
            case ACTORS_TYPE.BOXER: type = "武僧"; break;
            case ACTORS_TYPE.PHYSICIAN: type = "医师"; break;
            case ACTORS_TYPE.PRIEST: type = "祭司"; break;          
            case ACTORS_TYPE.SAGES: type = "圣贤"; break;
            case ACTORS_TYPE.ARCHERS: type = "射手"; break;
            
        }
		types[_tempI].Text = "[#885214]"+type+"[#]";
     }

	public void SetXuanShouPaiMing(int _tempI, int _tempPaiMing){
		
		string _paiming = "" + _tempPaiMing;
		paimings[_tempI].Text = "[#885214]"+_paiming+"[#]";
	}

    public void SetTiaoZhanBtnData(int _tempI, int _tempUserID)
    {
       // The user id stored in Data is read back by TiaoZhanBtnListener.
       tiaozhans[_tempI].Data = _tempUserID;
       tiaozhans[_tempI].controlIsEnabled = true;
       tiaozhans[_tempI].SetValueChangedDelegate(TiaoZhanBtnListener);
    }

    public void SetOneZhanBaoInfo(int _tempZBID, int _tempZBWL, int _tempZBPM, int _tempZBSJ)
    {
    	                
        // Each report gets a fresh copy of zhanbaoObj appended to the scroll list; ReadData clears
        // the list first, so stale rows do not pile up.
        tempZhanbaoObj = (GameObject)Instantiate (zhanbaoObj);
		zhanbaoList.AddItem(tempZhanbaoObj);
        zhanbaoItem = tempZhanbaoObj.GetComponent<ZBItem>();
  		zhanbaoItem.ClearData();
        zhanbaoItem.SetWinOrLose(_tempZBWL);
        zhanbaoItem.SetPaiMing(_tempZBPM);
        zhanbaoItem.SetTime(_tempZBSJ);
        // The report id goes with the listener, and ZhanBaoBtnListener reads it back from the
        // button's Data.
        zhanbaoItem.SetBtnListener(_tempZBID, ZhanBaoBtnListener);
    }

    public void SetSelfInfo(int _tempPaiMingSelf, int _tempTiaozhanCD,int _tempbrsyNum)
    {
		jjcishu = _tempbrsyNum;
        paimingSelf.Text ="[#6f400a]"+ _tempPaiMingSelf+"[#]";

        tiaoZhanCDCount = _tempTiaozhanCD;
		// Starts the countdown with no delay and repeats it every second.
		InvokeRepeating ("DaoJiShi", 0.0f, 1.0f);
        
        brsyNum.Text = "[#6f400a]"+_tempbrsyNum+"[#]";
    }
	
    /// <summary>
    /// Shows the current count, then lowers it. From 3, it shows 3, 2, 1 and 0 over four ticks,
    /// then the count reaches -1 and the repeat is cancelled.
    /// </summary>
    public void DaoJiShi()
    {
		tiaozhanCD.Text = "[#6f400a]"+TimeJiShi.JiShiTime(tiaoZhanCDCount)+"[#]";
		TimeJiShi.JiShiTime(tiaoZhanCDCount);
		tiaoZhanCDCount -= 1;
		if (tiaoZhanCDCount< 0) {
			
			CancelInvoke("DaoJiShi");
		}
    }

	public void ZhanBaoBtnListener(IUIObject obj)
	{
		// Set before navigating so later fight code can tell a viewed report from a live
		// challenge.
		Zhengzhan.warType = WarType.SeeZhanBao;
		
        UIButton _tempBtn = (UIButton)obj;
		int _tempZhanBaoId = (int)_tempBtn.Data;
        ZhanBaoId _tempWarId = new ZhanBaoId();
		_tempWarId.zhanbaoId = (uint)_tempZhanBaoId;

		Debug.Log ("*****************************发送的战报Id : " + _tempWarId.zhanbaoId);

		_tempBytezhanbaoId = GameTools.StructToBytes(_tempWarId);

		panelType = 19;
		Navigation();	//	跳转界面 战报
		// The countdown stops once the report view is requested.
		CancelInvoke("DaoJiShi");

	}
    public void TiaoZhanBtnListener(IUIObject obj)
    {
		Zhengzhan.warType = WarType.Tiaozhan;
		
        UIButton _tempBtn = (UIButton)obj;
		int _tempUserId = (int)_tempBtn.Data;
        TiaoZhanUserId _tempPlayerId = new TiaoZhanUserId();
		_tempPlayerId.userid = (uint)_tempUserId;
		_tempByteUserId = GameTools.StructToBytes(_tempPlayerId);

		panelType = 18;
		Navigation();	//	跳转界面 挑战
        
		
    }

	public void Cancel_Invoke(){
		CancelInvoke("DaoJiShi");
	}

	

	
    public void GeRenSaiBtnListener(IUIObject obj)
    {
		panelType = 17;
        Navigation();

        delegateType = 0;
    }

	

	public void Navigation()
	{
		initNavigationArray();
		switch (panelType)
		{
			case 17:
				
				// The panel case sends command 16 and swaps views through the dictionaries just
				// rebuilt; the other two cases send their packed id and lock the screen.
				ClientToServer.m_instance.CmdToServer(this.ID() , 16);
				ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, _BringIn);
				ViewNavigation(NAVIGATION_MESSAGE.DISSMISS, _DissMiss);
				
				break;
			case 18:
				ClientToServer.m_instance.CmdToServer(this.ID() , 8, _tempByteUserId);
				openScreenLock();
				break;
			case 19:
				// a recorded fight: its result is shown, not applied
				FightFactoryMgr.IsLookFightInfo = true;
				ClientToServer.m_instance.CmdToServer(this.ID() , 19, _tempBytezhanbaoId);
				openScreenLock();
				break;
			
				
		}
	}


	public void initNavigationArray()
	{
		// A panelType outside 17–19 leaves all four arrays as they were, and the dictionaries are
		// rebuilt from those older values.
		switch(panelType)
		{
			case 17:
				BringInPkg = new int[] {63, 15};
				DissMissPkg = new int[] {2};
				
				BringInBackPgk = new int[]{63, 15};
				DissMissBackPgk = new int[]{2};
				break;
			case 18:
				BringInPkg = new int[] {65};
				DissMissPkg = new int[] {63, 15};
				BringInBackPgk = new int[]{65};
				DissMissBackPgk = new int[]{63, 15};
				break;
			case 19:
				BringInPkg = new int[] {65};
				DissMissPkg = new int[] {63, 15};
				BringInBackPgk = new int[]{65};
				DissMissBackPgk = new int[]{63, 15};
				break;
						
			
		}
		
		// All four dictionaries are recreated on every call with a single key, 0.
		_BringIn = new Dictionary<int, int[ ]>();
		_BringIn.Add(0, BringInPkg);
		_DissMiss = new Dictionary<int, int[ ]>();
		_DissMiss.Add(0, DissMissPkg);
	
		_BringInBack = new Dictionary<int, int[ ]>();
		_BringInBack.Add(0, BringInBackPgk);
		_DissMissBack = new Dictionary<int, int[ ]>();
		_DissMissBack.Add(0, DissMissBackPgk);
		
	}
	
	
    public void Read()
    {
        // jingJiData must already be set, because ReadData parses it right after the bundle is
        // ready.
        StartCoroutine("ReadData");
    }

	public void UpdateCishu(){
		brsyNum.Text = string.Empty;
		// The += stores the new total, so a count of 5 shows 15 and the next call shows 25.
		brsyNum.Text = "[#6f400a]"+(jjcishu+=10)+"[#]";
	}
	
	
	
	IEnumerator ReadData()
	{
        // The bundle must be ready before the challenger pictures are loaded from
        // loader.gerenSaveBundle.
        yield return StartCoroutine(loader.initGeRenSaiCacheOrDownlod("http://203.0.113.10/AssetBundle/gameAssetBundle.assets", 2));
		
		byte[] _tempData = jingJiData;
        int _tempCount = 0;





        Debug.Log("********************************************************************************************************************头部");
		
		// Records are read at a running offset in _tempCount, using Marshal.SizeOf of each struct.
		// Players start at the head size plus the report count times the report size.
		int _headLength = Marshal.SizeOf(typeof(CMD_GR_ArenaHead));
		Debug.Log(">>>>>>>>>>>_headLength : "+_headLength);
        byte[] _tempHead = new byte[_headLength];
        Array.Copy(_tempData, _tempCount, _tempHead, 0, _headLength);
        Debug.Log("翻译结构体---------------------------------------------------------------------头部");
        CMD_GR_ArenaHead _arenaHead = (CMD_GR_ArenaHead)GameTools.BytesToStruct(_tempHead, typeof(CMD_GR_ArenaHead));
        int _selfPaiMing = (int)_arenaHead.dw_MyChart;
        int _selfCDCount = (int)_arenaHead.dw_Spantime;
        int _selfSyNum = _arenaHead.cb_PvpCnt;
        // Own rank, countdown and remaining count come from the head before any list is built.
        SetSelfInfo(_selfPaiMing, _selfCDCount,_selfSyNum);
        
        int _playerCount = (int)_arenaHead.dw_Plycount;
        int _zhanbaoCount = (int)_arenaHead.dw_WarCount;
		Debug.Log(">>>>>>>>>>>>>>>>_zhanbaoCount : "+_zhanbaoCount);
        _tempCount += _headLength;
		
		Debug.Log("********************************************************************************************************************战报数量及信息");
		zhanbaoList.ClearList(true);
		
		int _warInfoLength = Marshal.SizeOf(typeof(CMD_GR_Warinfo));
		Debug.Log(">>>>>>>>>>>_warInfoLength : "+_warInfoLength);
		byte[] _tempWarInfo = new byte[_warInfoLength];
		for(int i = 0; i < _zhanbaoCount; i++)
		{

			Debug.Log("翻译结构体---------------------------------------------------------------------战报数量及信息"+i);
			
			Array.Copy(_tempData, _tempCount, _tempWarInfo, 0, _warInfoLength);
        	CMD_GR_Warinfo _warInfo = (CMD_GR_Warinfo)GameTools.BytesToStruct(_tempWarInfo, typeof(CMD_GR_Warinfo));
			int _tempWarId = (int)_warInfo.dw_WarId;
			Debug.Log("&&&&&&&&&&&&&&&&&战报的Id : "+_tempWarId);
			int _tempWarTime = (int)_warInfo.dw_WarTime;
			int _tempWarResult = (int)_warInfo.dw_WarResult;
			int _tempWarPaiMing = _warInfo.w_WarChart;

			SetOneZhanBaoInfo(_tempWarId, _tempWarResult, _tempWarPaiMing,_tempWarTime);

			_tempCount += _warInfoLength;
			
		}
		
	
		
		
		Debug.Log("********************************************************************************************************************挑战玩家的信息");
        // Slot i takes player i, so the player count from the head must not exceed the slot
        // arrays.
        ClearXuanShouData();
		int _arenaPlayerLength = Marshal.SizeOf(typeof(CMD_GR_ArenaPlayer));
		Debug.Log(">>>>>>>>>>>_arenaPlayerLength : "+_arenaPlayerLength);
		byte[] _temparenaPlayer = new byte[_arenaPlayerLength];
        for(int i = 0; i < _playerCount; i++)
        {
			Debug.Log("翻译结构体---------------------------------------------------------------------挑战玩家的信息"+i);
			
			Array.Copy(_tempData, _tempCount, _temparenaPlayer, 0, _arenaPlayerLength);
        	CMD_GR_ArenaPlayer _arenaPlayer = (CMD_GR_ArenaPlayer)GameTools.BytesToStruct(_temparenaPlayer, typeof(CMD_GR_ArenaPlayer));
			int _tempUserId = (int)_arenaPlayer.dw_UserId;
			byte[] _tempPlayerName = _arenaPlayer.szPlayerName;
			int _tempPlayerLv = (int)_arenaPlayer.w_PlayerLv;
			int _tempPaiMing = (int)_arenaPlayer.dw_PvpChart;
			int _tempType = (int)_arenaPlayer.cb_HeroType;
			int _tempItemLv = (int)_arenaPlayer.w_ItemLv;

			Debug.LogWarning("_tempItemLv 玩家装备等级 "+_tempItemLv);

			SetXuanShouInfo(i, _tempPlayerName, _tempPlayerLv, _tempType, _tempPaiMing, _tempUserId, _tempItemLv);

			_tempCount += _arenaPlayerLength;
			
		}
		// Every Load call for the pictures has already run inside StartCoroutine, so the bundle
		// can be unloaded. Unload(false) keeps the loaded prefabs in _animTable usable.
		yield return 0;
		if (loader.gerenSaveBundle != null) {
			loader.gerenSaveBundle.Unload(false);
		}
		
	}
	private DateTime pauseTime;
	private DateTime resumeTime;
	/// <summary>
	/// The pause time is saved, and on resume the whole seconds away (rounded) come off the
	/// countdown, clamped at 0. The MinValue check skips a resume that has no recorded pause.
	/// </summary>
	void OnApplicationPause(bool puase)
	{
		if(puase)
		{
			pauseTime = System.DateTime.Now;
		}
		else if(pauseTime != System.DateTime.MinValue)
		{
			resumeTime = System.DateTime.Now;
			
			TimeSpan _tsTempspan = resumeTime - pauseTime;
			tiaoZhanCDCount -= Mathf.RoundToInt((float)_tsTempspan.TotalSeconds);
			if(tiaoZhanCDCount <= 0)
			{
				tiaoZhanCDCount = 0;
			}
		}
	}


	
	
}
