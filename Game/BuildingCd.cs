/*
 * Shows a scrollable table of timers: four fixed rows (revenue, training, item upgrade, war) and
 * up to four build-queue rows, all read from GameDatas.tServerUserData.c_gr_cd. RefurbishCdTable
 * rebuilds the rows from scratch, while RefurbishCdTableSave reuses the rows already in the list.
 * Each row whose time is nonzero gets a clear button and, if the time is positive, a
 * once-per-second invoke that counts the shared field down in place and redraws the row until it
 * reaches zero. A state machine created in Start drives the entity; the toggle button and incoming
 * telegrams feed it. On resume from an application pause, every timer field is reduced by the
 * wall-clock seconds spent paused.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class BuildingCd : BaseGameEntity {
	
	
	/// <summary>
	/// Read after each table refresh; when true, the list is scrolled to position 1.0 shortly
	/// afterwards and the flag is cleared, so each request scrolls once.
	/// </summary>
	public bool IsScrollToBootom;
	
	/// <summary>
	/// cbBuildQueue on this object sets how many build-queue rows the refresh methods draw; the
	/// toggle's DeActive branch replaces it with a fresh instance.
	/// </summary>
	public CMD_GR_CDInfo _cmd_gr_info;
	
	/// <summary>
	/// Supplies AppendDelegate, which is attached only to the last visible build-queue row.
	/// </summary>
	public AppendBuildSock _BuildSock;
	public UIStateToggleBtn _State_Btn;
	/// <summary>
	/// Dismissed when the toggle button reports the Active state.
	/// </summary>
	public UIPanelManager _buildCd_Mgr;
	public ViewPrimary _view_primary;
	public UIScrollList _Cd_ScrollList;
	/// <summary>
	/// Row prefabs: the normal one backs list slots 0 to 3, the create one backs slots 4 to 7.
	/// </summary>
	public GameObject _Cd_Item_Normal, _Cd_Item_Create;
	
	/// <summary>
	/// Cached row components, filled during a refresh and then read by the matching invoke tick
	/// methods, so a tick must not run before its row has been fetched.
	/// </summary>
	[HideInInspector]
	public CdItemNormal _RevenueItem,_TraningItem,_ItemUpgradeItem,_WarItem;
	[HideInInspector]
	public CdItemCreate _OneBuild, _TwoBuild, _ThreeBuild, _FourBuild;
	
	/// <summary>
	/// Its cleanCdDelegate is bound to every row that has a running time, together with a per-row
	/// code (1 to 4 build slots, 5 war, 6 revenue, 7 training, 8 item upgrade).
	/// </summary>
	public CleanCd _CleanCd;
	
	/// <summary>
	/// Created in Start; Update, HandleMessage and the toggle callback all go through it, so none
	/// of them may run before Start.
	/// </summary>
	private StateMachine<BuildingCd> m_pStateMachine;
	
	/// <summary>
	/// Set on pause and reset to default after each resume, so a resume with no recorded pause
	/// subtracts nothing.
	/// </summary>
	private System.DateTime pauseTime;
	
	private System.DateTime resumeTime;
	
	// Use this for initialization
	void Start () {
		
		// The ID is set right after the machine is created and before the entity is registered;
		// CmdToServer later uses the same ID() as the main command ID and as the dispatch source.
		m_pStateMachine = new StateMachine<BuildingCd>(this);
		SetID((int)mainCMD_SpecialClient.MDM_GR_Windows);
		// The global state runs beside whatever current state is active; the machine starts in the
		// idle state.
		m_pStateMachine.SetGlobalStateState(BuildingCd_Global.Instance());
		m_pStateMachine.SetCurrentState(BuildingCd_Idle.Instance());
		EntityManager.Instance().RegisterEntity(this);
		
		// Hooks the toggle button only after the state machine exists, because the DeActive branch
		// of the callback changes its state.
		initDelegate();
		
	}
	
	void Update () {
		// Advances the state machine once per frame.
		m_pStateMachine.SMUpdate();
	
	}
	
	private void initDelegate()
	{
		
		IsScrollToBootom = false;
		
		// Each toggle change goes to appendBuildSockDelegate, which branches on the button's state
		// name.
		_State_Btn.SetValueChangedDelegate(appendBuildSockDelegate);
		
	}
	
	public void initNavigationArray()
	{
		
		// Builds a one-entry map from key 0 to an array holding only the build-window response
		// sub-command; BringInPkg and _BringIn are inherited members.
		BringInPkg = new int[]{(int)subCMD_RESPONSE.SUB_GR_RESPONSE_BUILD_WINDOW};
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
	}

	
	public void ViewUpdate()
	{
		// Runs as a coroutine so the scroll and camera update can wait one frame after the rows
		// are built.
		StartCoroutine(RefurbishCdTable());
	}
	
	public void ViewUpdateSave()
	{
		// Same as ViewUpdate, but keeps existing rows instead of clearing the list.
		StartCoroutine(RefurbishCdTableSave());
	}
	
	
	public IEnumerator RefurbishCdTable()
	{
		
		// Static value reset to 100 at the start of every refresh, before any row is drawn.
		CleanCd.WarCleanCd = 100;
		
		// Slot indices below depend on creation order after this clear: 0 revenue, 1 training, 2
		// item upgrade, 3 war, then 4 onward for build-queue rows.
		_Cd_ScrollList.ClearList(true);
		_Cd_ScrollList.CreateItem(_Cd_Item_Normal);
		
		//dwRevenueTime
		_RevenueItem = _Cd_ScrollList.GetItem(0).gameObject.GetComponent<CdItemNormal>();
		_RevenueItem.setSpriteInfo("[#9a5624]征税");
		
		if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime == 0)
		{
			
			// A zero time shows the row as available, passing the server's enable flag, and hides
			// the clear button.
			_RevenueItem.setSpriteBool(true,"可征税", GameDatas.tServerUserData.c_gr_cd.bRevenueEnable);
			
			_RevenueItem.setClearFlag(false);
			
		}
		else if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime != 0)
		{
			// A nonzero time binds the clear button under code 6; a timer starts only when the
			// time is positive.
			_RevenueItem.setClearBtnDelegate(6, _CleanCd.cleanCdDelegate);
			
			Debug.Log("征税Cd " );
			// Cancelling first keeps repeated refreshes from stacking a second repeating invoke on
			// the same method.
			CancelInvoke("invokeRevenueTime");
			if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime > 0)
			{
				// The first call happens immediately and then every second, so the row shows its
				// remaining time without waiting a tick.
				InvokeRepeating("invokeRevenueTime",0,1);	
			}
			
		}
		
		_Cd_ScrollList.CreateItem(_Cd_Item_Normal);
		
		//dwTraningTime
		
		
		_TraningItem = _Cd_ScrollList.GetItem(1).gameObject.GetComponent<CdItemNormal>();
		_TraningItem.setSpriteInfo("[#9a5624]修炼");
		
		if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime == 0)
		{
			
			_TraningItem.setSpriteBool(true,"可修炼", GameDatas.tServerUserData.c_gr_cd.bTraningEnable);
			
			_TraningItem.setClearFlag(false);
			
		}
		else if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime != 0)
		{
			
			Debug.Log("修炼Cd " );
			_TraningItem.setClearBtnDelegate(7, _CleanCd.cleanCdDelegate);
			CancelInvoke("invokeTraningTime");
			if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime > 0)
			{
				InvokeRepeating("invokeTraningTime",0,1);	
			}
			
		}
		
		
		//dwItemUpgradeTime
		
		_Cd_ScrollList.CreateItem(_Cd_Item_Normal);
		
		_ItemUpgradeItem = _Cd_ScrollList.GetItem(2).gameObject.GetComponent<CdItemNormal>();
		_ItemUpgradeItem.setSpriteInfo("[#9a5624]装备");

		if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime == 0)
		{
			
			_ItemUpgradeItem.setSpriteBool(true,"可升级", GameDatas.tServerUserData.c_gr_cd.bItemUpgradeEnable);
			
			_ItemUpgradeItem.setClearFlag(false);
			
		}
		else if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime != 0) 
		{
			
			Debug.Log("装备升级Cd");
			_ItemUpgradeItem.setClearBtnDelegate(8, _CleanCd.cleanCdDelegate);
			CancelInvoke("invokeItemUpgradeTime");
			if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime > 0)
			{
				InvokeRepeating("invokeItemUpgradeTime",0,1);	
			}	
			
		}
		
		
		//dwWarTime
		
		_Cd_ScrollList.CreateItem(_Cd_Item_Normal);
		_WarItem = _Cd_ScrollList.GetItem(3).gameObject.GetComponent<CdItemNormal>();
		_WarItem.setSpriteInfo("[#9a5624]军事");

		if(GameDatas.tServerUserData.c_gr_cd.dwWarTime == 0)
		{
			
			_WarItem.setSpriteBool(true,"可征战", GameDatas.tServerUserData.c_gr_cd.bWarEnable);
			
			_WarItem.setClearFlag(false);
			
		}
		else if(GameDatas.tServerUserData.c_gr_cd.dwWarTime != 0)
		{
			
			Debug.Log("军事行动Cd");
			_WarItem.setClearBtnDelegate(5, _CleanCd.cleanCdDelegate);
			CancelInvoke("invokeWarTime");
			if(GameDatas.tServerUserData.c_gr_cd.dwWarTime > 0)
			{
				InvokeRepeating("invokeWarTime",0,1);	
			}
			
		}
		//dwBuildingSock1Time
		for(int i = 0; i < _cmd_gr_info.cbBuildQueue; i++)
		{
			// One case per build-queue slot; with cbBuildQueue of 0 no build rows appear, and
			// iterations past 3 match no case and add nothing.
			switch(i)
			{
				case 0:
					_Cd_ScrollList.CreateItem(_Cd_Item_Create);
					// Slot 4 exists only because the create row was just appended after the four
					// fixed rows.
					_OneBuild = _Cd_ScrollList.GetItem(4).gameObject.GetComponent<CdItemCreate>();
					_OneBuild.setSpriteInfo("[#9a5624]建筑");
					// Only the last visible slot gets the append button; for example, with
					// cbBuildQueue = 2 slot 4 hides it and slot 5 shows it.
					if(i ==( _cmd_gr_info.cbBuildQueue -1))
					{
						_OneBuild.SetAppendBuuttonActive(true);
						_OneBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
					}
					else
					{
						_OneBuild.SetAppendBuuttonActive(false);
					}
					
					if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time == 0)
					{
						
						_OneBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock1Enable);
						
						_OneBuild.setClearFlag(false);
						
					}
					else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time != 0)
					{
						
						_OneBuild.setClearBtnDelegate(1, _CleanCd.cleanCdDelegate);
						CancelInvoke("invokeOneBuild");
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time > 0)
						{
							InvokeRepeating("invokeOneBuild",0,1);	
						}
						
					}
					
					
					//dwBuildingSock2Time
					break;
				case 1:
					_Cd_ScrollList.CreateItem(_Cd_Item_Create);
					_TwoBuild = _Cd_ScrollList.GetItem(5).gameObject.GetComponent<CdItemCreate>();
					_TwoBuild.setSpriteInfo("[#9a5624]建筑");
					if(i ==( _cmd_gr_info.cbBuildQueue -1))
					{
						_TwoBuild.SetAppendBuuttonActive(true);
						_TwoBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
					}
					else
					{
						_TwoBuild.SetAppendBuuttonActive(false);
					}
					
					if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time == 0)
					{
						
						_TwoBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock2Enable);
						
						_TwoBuild.setClearFlag(false);
						
					}
					else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time != 0)
					{
						
						_TwoBuild.setClearBtnDelegate(2, _CleanCd.cleanCdDelegate);
						CancelInvoke("invokeTwoBuild");
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time > 0)
						{
							InvokeRepeating("invokeTwoBuild",0,1);	
						}
					}
					
					//dwBuildingSock3Time
					break;
				case 2:
					_Cd_ScrollList.CreateItem(_Cd_Item_Create);
					_ThreeBuild = _Cd_ScrollList.GetItem(6).gameObject.GetComponent<CdItemCreate>();
					_ThreeBuild.setSpriteInfo("[#9a5624]建筑");
					if(i ==( _cmd_gr_info.cbBuildQueue -1))
					{
						_ThreeBuild.SetAppendBuuttonActive(true);
						_ThreeBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
					}
					else
					{
						_ThreeBuild.SetAppendBuuttonActive(false);
					}
					
					if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time == 0)
					{
						
						_ThreeBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock3Enable);
						
						_ThreeBuild.setClearFlag(false);
						
					}
					else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time != 0)
					{
						
						_ThreeBuild.setClearBtnDelegate(3, _CleanCd.cleanCdDelegate);
						CancelInvoke("invokeThreeBuild");
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time > 0)
						{
							InvokeRepeating("invokeThreeBuild",0,1);	
						}
					}
					
					//dwBuildingSock4Time
					break;
				case 3:
					_Cd_ScrollList.CreateItem(_Cd_Item_Create);
					_FourBuild = _Cd_ScrollList.GetItem(7).gameObject.GetComponent<CdItemCreate>();
					_FourBuild.setSpriteInfo("[#9a5624]建筑");
					// The fourth slot never shows the append button, even when it is the last
					// visible slot.
					_FourBuild.SetAppendBuuttonActive(false);
					
					if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time == 0)
					{
						
						_FourBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock4Enable);
						
						_FourBuild.setClearFlag(false);
						
					}
					else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time != 0)
					{
						
						_FourBuild.setClearBtnDelegate(4, _CleanCd.cleanCdDelegate);
						CancelInvoke("invokeFourBuild");
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time > 0)
						{
							InvokeRepeating("invokeFourBuild",0,1);	
						}
					}
					break;
			}
		}
		
	// Yielding a plain object resumes the coroutine on the next frame, after the new rows exist.
	yield return _Cd_ScrollList;
	
	if(IsScrollToBootom)
	{
		// Scrolls after 0.1 seconds via ScrollTOoNE; the camera is updated now and again inside
		// ScrollTOoNE.
		Invoke("ScrollTOoNE", 0.1f);
		IsScrollToBootom = false;
		_Cd_ScrollList.UpdateCamera();
	}
	else
	{
		_Cd_ScrollList.UpdateCamera();
	}
	
	}
	
	public IEnumerator RefurbishCdTableSave()
	{
		
		CleanCd.WarCleanCd = 100;
		// With an empty list every row is skipped, and only the scroll and camera step below runs.
		if(_Cd_ScrollList.Count != 0)
		{
			//dwRevenueTime
			_RevenueItem = _Cd_ScrollList.GetItem(0).gameObject.GetComponent<CdItemNormal>();
			_RevenueItem.setSpriteInfo("[#9a5624]征税");
			
			if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime == 0)
			{
				
				_RevenueItem.setSpriteBool(true,"可征税", GameDatas.tServerUserData.c_gr_cd.bRevenueEnable);
				
				_RevenueItem.setClearFlag(false);
				
			}
			else if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime != 0)
			{
				_RevenueItem.setClearBtnDelegate(6, _CleanCd.cleanCdDelegate);
				Debug.Log("征税Cd " );
				CancelInvoke("invokeRevenueTime");
				if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime > 0)
				{
					InvokeRepeating("invokeRevenueTime",0,1);	
				}
				
			}
		
			//dwTraningTime
		
		
			_TraningItem = _Cd_ScrollList.GetItem(1).gameObject.GetComponent<CdItemNormal>();
			_TraningItem.setSpriteInfo("[#9a5624]修炼");
		
			if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime == 0)
			{
				
				_TraningItem.setSpriteBool(true,"可修炼", GameDatas.tServerUserData.c_gr_cd.bTraningEnable);
				
				_TraningItem.setClearFlag(false);
				
			}
			else if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime != 0)
			{
				
				Debug.Log("修炼Cd " );
				_TraningItem.setClearBtnDelegate(7, _CleanCd.cleanCdDelegate);
				CancelInvoke("invokeTraningTime");
				if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime > 0)
				{
					InvokeRepeating("invokeTraningTime",0,1);	
				}
				
			}
		
		
			//dwItemUpgradeTime
			
			_ItemUpgradeItem = _Cd_ScrollList.GetItem(2).gameObject.GetComponent<CdItemNormal>();
			_ItemUpgradeItem.setSpriteInfo("[#9a5624]装备");
	
			if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime == 0)
			{
				
				_ItemUpgradeItem.setSpriteBool(true,"可升级", GameDatas.tServerUserData.c_gr_cd.bItemUpgradeEnable);
				
				_ItemUpgradeItem.setClearFlag(false);
				
			}
			else if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime != 0) 
			{
				
				Debug.Log("装备升级Cd");
				_ItemUpgradeItem.setClearBtnDelegate(8, _CleanCd.cleanCdDelegate);
				CancelInvoke("invokeItemUpgradeTime");
				if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime > 0)
				{
					InvokeRepeating("invokeItemUpgradeTime",0,1);	
				}	
				
			}
			
			
			//dwWarTime
			
			_WarItem = _Cd_ScrollList.GetItem(3).gameObject.GetComponent<CdItemNormal>();
			_WarItem.setSpriteInfo("[#9a5624]军事");
	
			if(GameDatas.tServerUserData.c_gr_cd.dwWarTime == 0)
			{
				
				_WarItem.setSpriteBool(true,"可征战", GameDatas.tServerUserData.c_gr_cd.bWarEnable);
				
				_WarItem.setClearFlag(false);
				
			}
			else if(GameDatas.tServerUserData.c_gr_cd.dwWarTime != 0)
			{
				
				Debug.Log("军事行动Cd");
				_WarItem.setClearBtnDelegate(5, _CleanCd.cleanCdDelegate);
				CancelInvoke("invokeWarTime");
				if(GameDatas.tServerUserData.c_gr_cd.dwWarTime > 0)
				{
					InvokeRepeating("invokeWarTime",0,1);	
				}
				
			}
			//dwBuildingSock1Time
			for(int i = 0; i < _cmd_gr_info.cbBuildQueue; i++)
			{
				switch(i)
				{
					case 0:
						_OneBuild = _Cd_ScrollList.GetItem(4).gameObject.GetComponent<CdItemCreate>();
						_OneBuild.setSpriteInfo("[#9a5624]建筑");
						if(i ==( _cmd_gr_info.cbBuildQueue -1))
						{
							_OneBuild.SetAppendBuuttonActive(true);
							_OneBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
						}
						else
						{
							_OneBuild.SetAppendBuuttonActive(false);
						}
					
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time == 0)
						{
							
							_OneBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock1Enable);
							
							_OneBuild.setClearFlag(false);
							
						}
						else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time != 0)
						{
							
							_OneBuild.setClearBtnDelegate(1, _CleanCd.cleanCdDelegate);
							CancelInvoke("invokeOneBuild");
							if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time > 0)
							{
								InvokeRepeating("invokeOneBuild",0,1);	
							}
							
						}
						
						
						//dwBuildingSock2Time
						break;
					case 1:
						// Build rows past the first are created on demand: when the slot returns
						// null, a create row is appended before it is fetched.
						if(_Cd_ScrollList.GetItem(5) == null)
						{
							_Cd_ScrollList.CreateItem(_Cd_Item_Create);
						}
						_TwoBuild = _Cd_ScrollList.GetItem(5).gameObject.GetComponent<CdItemCreate>();
						_TwoBuild.setSpriteInfo("[#9a5624]建筑");
						if(i ==( _cmd_gr_info.cbBuildQueue -1))
						{
							_TwoBuild.SetAppendBuuttonActive(true);
							_TwoBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
						}
						else
						{
							_TwoBuild.SetAppendBuuttonActive(false);
						}
					
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time == 0)
						{
							
							_TwoBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock2Enable);
							
							_TwoBuild.setClearFlag(false);
							
						}
						else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time != 0)
						{
							
							_TwoBuild.setClearBtnDelegate(2, _CleanCd.cleanCdDelegate);
							CancelInvoke("invokeTwoBuild");
							if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time > 0)
							{
								InvokeRepeating("invokeTwoBuild",0,1);	
							}
						}
						
						//dwBuildingSock3Time
						break;
					case 2:
						if(_Cd_ScrollList.GetItem(6) == null)
						{
							_Cd_ScrollList.CreateItem(_Cd_Item_Create);
						}
						_ThreeBuild = _Cd_ScrollList.GetItem(6).gameObject.GetComponent<CdItemCreate>();
						_ThreeBuild.setSpriteInfo("[#9a5624]建筑");
						if(i ==( _cmd_gr_info.cbBuildQueue -1))
						{
							_ThreeBuild.SetAppendBuuttonActive(true);
							_ThreeBuild.SetAppendBuildQueue(_BuildSock.AppendDelegate);
						}
						else
						{
							_ThreeBuild.SetAppendBuuttonActive(false);
						}
					
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time == 0)
						{
							
							_ThreeBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock3Enable);
							
							_ThreeBuild.setClearFlag(false);
							
						}
						else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time != 0)
						{
							
							_ThreeBuild.setClearBtnDelegate(3, _CleanCd.cleanCdDelegate);
							CancelInvoke("invokeThreeBuild");
							if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time > 0)
							{
								InvokeRepeating("invokeThreeBuild",0,1);	
							}
						}
						
						//dwBuildingSock4Time
						break;
					case 3:
						if(_Cd_ScrollList.GetItem(7) == null)
						{
							_Cd_ScrollList.CreateItem(_Cd_Item_Create);
						}
						_FourBuild = _Cd_ScrollList.GetItem(7).gameObject.GetComponent<CdItemCreate>();
						_FourBuild.setSpriteInfo("[#9a5624]建筑");
						_FourBuild.SetAppendBuuttonActive(false);
					
						if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time == 0)
						{
							
							_FourBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock4Enable);
							
							_FourBuild.setClearFlag(false);
							
						}
						else if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time != 0)
						{
							
							_FourBuild.setClearBtnDelegate(4, _CleanCd.cleanCdDelegate);
							CancelInvoke("invokeFourBuild");
							if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time > 0)
							{
								InvokeRepeating("invokeFourBuild",0,1);	
							}
						}
						break;
				}
			}
		}
	
		yield return _Cd_ScrollList;
	
		if(IsScrollToBootom)
		{
			Invoke("ScrollTOoNE", 0.1f);
			IsScrollToBootom = false;
			_Cd_ScrollList.UpdateCamera();
		}
		else
		{
			_Cd_ScrollList.UpdateCamera();
		}
	
	}
	public void ScrollTOoNE()
	{
		// Moves to scroll position 1.0, then refreshes the camera so the new position is drawn.
		_Cd_ScrollList.ScrollListTo(1.0f);
		_Cd_ScrollList.UpdateCamera();
	}
	
	
	public void  invokeOneBuild()
	{
		
		// Post-decrement: remain holds the value before this tick. With 3 left, the row shows 3
		// and the field becomes 2; the next ticks show 2 and then 1, and the tick that reads 0
		// takes the branch below.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time--;
		// At zero the field is forced back to 0, the row returns to its available look and the
		// repeating invoke stops itself.
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time = 0;
			_OneBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock1Enable);
			_OneBuild.setClearFlag(false);
			CancelInvoke("invokeOneBuild");
			
		}
		else
		{
			_OneBuild.setClearFlag(true);
			// The clear button stays visible while time remains, and the text is
			// TimeTest.SecondsTime of the remaining seconds.
			_OneBuild.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bSock1Enable);
		}
	}
	
	public void  invokeTwoBuild()
	{
		
		// Same countdown as invokeOneBuild, for build slot 5 and the second socket's time and
		// enable flag.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time = 0;
			_TwoBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock2Enable);
			_TwoBuild.setClearFlag(false);
			CancelInvoke("invokeTwoBuild");
			
			
		}
		else
		{
			_TwoBuild.setClearFlag(true);
			_TwoBuild.setSpriteBool(false,  "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bSock2Enable);
		}
	}
	
	public void  invokeThreeBuild()
	{
		
		// Same countdown as invokeOneBuild, for build slot 6 and the third socket's fields.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time = 0;
			_ThreeBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock3Enable);
			_ThreeBuild.setClearFlag(false);
			CancelInvoke("invokeThreeBuild");
			
		}
		else
		{
			_ThreeBuild.setClearFlag(true);
			_ThreeBuild.setSpriteBool(false,"" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bSock3Enable);
			
		}
	}
	
	public void  invokeFourBuild()
	{
		
		// Same countdown as invokeOneBuild, for build slot 7 and the fourth socket's fields.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time = 0;
			_FourBuild.setSpriteBool(true,"可建造", GameDatas.tServerUserData.c_gr_cd.bSock4Enable);
			_FourBuild.setClearFlag(false);
			CancelInvoke("invokeFourBuild");
			
		}
		else
		{
			_FourBuild.setClearFlag(true);
			_FourBuild.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bSock4Enable);
			
		}
	}
	
	public void  invokeRevenueTime()
	{
		
		// Revenue countdown; it writes the shared field every second, so other readers of c_gr_cd
		// see the reduced value.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwRevenueTime--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwRevenueTime = 0;
			_RevenueItem.setSpriteBool(true,"可征税", GameDatas.tServerUserData.c_gr_cd.bRevenueEnable);
			_RevenueItem.setClearFlag(false);
			CancelInvoke("invokeRevenueTime");
			
		}
		else
		{
			_RevenueItem.setClearFlag(true);
			_RevenueItem.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bRevenueEnable);
			
		}
	}
	
	public void  invokeTraningTime()
	{
		
		// Training countdown, with the same post-decrement and zero-stop rule as invokeOneBuild.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwTraningTime--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwTraningTime = 0;
			_TraningItem.setSpriteBool(true,"可修炼", GameDatas.tServerUserData.c_gr_cd.bTraningEnable);
			_TraningItem.setClearFlag(false);
			CancelInvoke("invokeTraningTime");
			
		}
		else
		{
			_TraningItem.setClearFlag(true);
			_TraningItem.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bTraningEnable);
			
		}
	}
	
	public void  invokeItemUpgradeTime()
	{
		
		// Item-upgrade countdown, with the same post-decrement and zero-stop rule as
		// invokeOneBuild.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime = 0;
			_ItemUpgradeItem.setSpriteBool(true,"可升级", GameDatas.tServerUserData.c_gr_cd.bItemUpgradeEnable);
			_ItemUpgradeItem.setClearFlag(false);
			CancelInvoke("invokeItemUpgradeTime");
			
		}
		else
		{
			_ItemUpgradeItem.setClearFlag(true);
			_ItemUpgradeItem.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bItemUpgradeEnable);
			
		}
	}
	
	public void  invokeWarTime()
	{
		
		// War countdown, with the same post-decrement and zero-stop rule as invokeOneBuild.
		int remain = (int)GameDatas.tServerUserData.c_gr_cd.dwWarTime--;
		if(remain <= 0)
		{
			GameDatas.tServerUserData.c_gr_cd.dwWarTime = 0;
			_WarItem.setSpriteBool(true,"可征战", GameDatas.tServerUserData.c_gr_cd.bWarEnable);
			_WarItem.setClearFlag(false);
			CancelInvoke("invokeWarTime");
			
		}
		else
		{
			_WarItem.setClearFlag(true);
			_WarItem.setSpriteBool(false, "" + TimeTest.SecondsTime(remain), GameDatas.tServerUserData.c_gr_cd.bWarEnable);
		}
		
		// Unlike the other tick methods, this one also refreshes the list camera on every tick.
		_Cd_ScrollList.UpdateCamera();
		
	}
	
	private void appendBuildSockDelegate(IUIObject obj)
	{
		UIStateToggleBtn stateTogglebtn = (UIStateToggleBtn)obj;
		// The close sound plays on every toggle, whichever state the button is in.
		base.UpdataeGameAudio(MUSIC.CLOSE_BUTTON);
	
		switch (stateTogglebtn.StateName) {
		
		// Active only hides the panel; it does not cancel any running countdown invokes.
		case "Active":
			_buildCd_Mgr.Dismiss();
			Debug.Log("Active");
			break;
		
		case "DeActive":
			Debug.Log("DeActive");
			// The new info object replaces the previous queue count, so cbBuildQueue holds
			// whatever the new instance carries until it is filled again.
			_cmd_gr_info = new CMD_GR_CDInfo();
			GetFSM().ChangeState(BuildingCd_Send.Instance());
			// Runs after the state change, so the navigation map is rebuilt once the machine is
			// already in the send state.
			initNavigationArray();
			break;
		}
		
		
	}
	
	public StateMachine<BuildingCd> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool  HandleMessage (Telegram telegram)
	{
		// Every telegram is handed to the state machine, and its result is returned unchanged.
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	public void CmdToServer( int m_wSubCode)
	{
		// The package carries no payload, so wDataSize is 0 and only the main and sub command IDs
		// matter.
		byte[] data = new byte[0];
		SystemPackage systemPack;
		systemPack = new SystemPackage();		
		systemPack.state = GameDatas.sGameState;
		systemPack.wMainCmdID = (ushort)ID();
		systemPack.wSubCmdID = (ushort)m_wSubCode;
		systemPack.wDataSize = (ushort)data.Length;
		systemPack.dataObj = data;
		// The package is handed to the message dispatcher as a server-send message, not written to
		// the network here.
		MessageDispatcher.Instance().DispatchMessage(0,ID(),(int)aiMessage.Msg_ServerSendSytemPkg,2000,this,systemPack,null);
		
		
	}
	
	void OnApplicationPause(bool puase)
	{
		if(puase)
		{
			// Only the pause moment is stored; the countdown fields themselves are not touched
			// until resume.
			pauseTime = System.DateTime.Now;
			
		}
		else
		{
			resumeTime = System.DateTime.Now;
			
			
			// Without a stored pause time the elapsed span is zero, so a resume with no matching
			// pause changes nothing.
			System.TimeSpan ts = pauseTime == default(System.DateTime) ? System.TimeSpan.Zero : resumeTime - pauseTime;
			// Cleared so that a second resume cannot subtract the same interval again.
			pauseTime = default(System.DateTime);
			// Rounded to whole seconds and floored at 0, so a clock moved backwards cannot add
			// time. For example, 44.6 s becomes 45.
			uint elapsed = (uint)Mathf.Max(0, Mathf.RoundToInt((float)ts.TotalSeconds));
			// Subtracting the smaller of elapsed and the field never goes below zero. For example,
			// with 30 left and 45 elapsed, 30 is subtracted and the field becomes 0. Running tick
			// invokes read the reduced field on their next call.
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time);
			if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwBuildingSock1Time = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time);
			if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwBuildingSock2Time = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time);
			if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwBuildingSock3Time = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time);
			if(GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwBuildingSock4Time = 0;
			}
			
			// The four fixed-row timers get the same clamped subtraction as the build slots; rows
			// are not redrawn here, only the shared fields change.
			GameDatas.tServerUserData.c_gr_cd.dwRevenueTime -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwRevenueTime);
			if(GameDatas.tServerUserData.c_gr_cd.dwRevenueTime <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwRevenueTime = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwTraningTime -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwTraningTime);
			if(GameDatas.tServerUserData.c_gr_cd.dwTraningTime <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwTraningTime = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime);
			if(GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwItemUpgradeTime = 0;
			}
			GameDatas.tServerUserData.c_gr_cd.dwWarTime -= System.Math.Min(elapsed, GameDatas.tServerUserData.c_gr_cd.dwWarTime);
			if(GameDatas.tServerUserData.c_gr_cd.dwWarTime <= 0)
			{
				GameDatas.tServerUserData.c_gr_cd.dwWarTime = 0;
			}
			
		}
		
	}
}
