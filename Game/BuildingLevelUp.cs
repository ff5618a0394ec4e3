/*
 * Drives the city building screen: the building upgrade panel, the world map of cities, and the
 * paged list of players in an area. Start sets up a state machine, registers the object as an
 * entity and hooks every button; Update then shows or hides buildings each frame from the main
 * quest line and main building level, and ticks the state machine. Tapping a building sets
 * BuildingType, clears the old action buttons and runs the createLevelUpButtons coroutine, which
 * builds that building's buttons and fills the level, cost and time text from local SQLite tables.
 * Server requests go through CmdToServer, which packs one of the cmd_gr_* structs into a
 * SystemPackage for the network entity. The world and area views share baseWorldInfo, currentPath
 * and _pathActors, and these must be filled by the city and page delegates before the matching
 * view update runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Mono.Data.Sqlite;
using System;
using System.Text;


[System.Serializable()]
public partial class BuildingLevelUp : BaseGameEntity 
{

	// Use this for initialization

	void Start () 
	{
		// Button delegates are hooked first, then the state machine is built, and SetID runs
		// before RegisterEntity so the entity is registered under FSM_ID.ID_Building. ID() is also
		// what CmdToServer later sends as wMainCmdID.
		setDelegate();
		m_pStateMachine = new StateMachine<BuildingLevelUp>(this);
		SetID((int)FSM_ID.ID_Building);
		// The global state is set alongside the current state. BuildingLevelUp_Idle is the
		// starting state, and LvelUpDelegate later switches to BuildingLevelUp_Send.
		m_pStateMachine.SetGlobalStateState(BuildingLevelUp_Global.Instance());
		m_pStateMachine.SetCurrentState(BuildingLevelUp_Idle.Instance());
		EntityManager.Instance().RegisterEntity(this);
		initWoldDelegate();
		initAreaCityDelegate();

	}
	// 设置代理
	private void setDelegate()
	{
		// Each building button opens the upgrade panel for its own building. _Trials is routed to
		// CollegeDelegate, so it shares the CITY_COLLEGE type.
		_Altar.SetValueChangedDelegate(AltarDelegate);
		_Arena.SetValueChangedDelegate(ArenaDelegate);
		_Exchequer.SetValueChangedDelegate(ExchequerDelegate);
		_Residence.SetValueChangedDelegate(ResidenceDelegate);
		_Shop.SetValueChangedDelegate(ShopDelegate);
		_Store.SetValueChangedDelegate(StoreDelegate);
		_Trials.SetValueChangedDelegate(CollegeDelegate);
		// _levelClose only closes the panel, through LevelPanelClos.
		_levelClose.SetValueChangedDelegate(LevelCloseDelegate);
	}
	// Update is called once per frame
	void Update () 
	{
		// Visibility is recomputed every frame from server data, and the debug flag forces every
		// building on. mainLine is a byte, so mainLine+1 is computed as an int and cannot wrap at
		// 255. The tests reduce to these thresholds: the arena needs mainLine ≥ 1, the store needs
		// mainLine ≥ 11 and the world button needs mainLine ≥ 8. For example, mainLine 8 gives 9 ≥
		// 9, so the world button is shown.
		byte mainLine = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
		// 竞技场控制
		if (mainLine+1 > 1 ||DebugShowAll.isShowAllBuildingDebug)_Arena.gameObject.SetActiveRecursively(true);
		else  _Arena.gameObject.SetActiveRecursively(false);
		// mabinLine and mainLine2 read the main building level, not the quest line. The altar and
		// the shop both appear once cbMainLevel reaches 15.
		byte mabinLine = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
		// 祭坛控制
		if (mabinLine>=15 ||DebugShowAll.isShowAllBuildingDebug)_Altar.gameObject.SetActiveRecursively(true);
		else  _Altar.gameObject.SetActiveRecursively(false);
		byte mainLine2 = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
		// 市场控制
		if (mainLine2>=15 ||DebugShowAll.isShowAllBuildingDebug)_Shop.gameObject.SetActiveRecursively(true);
		else  _Shop.gameObject.SetActiveRecursively(false);
		// 商店控制
		if (mainLine+1 >= 12 ||DebugShowAll.isShowAllBuildingDebug) _Store.gameObject.SetActiveRecursively(true);
		else _Store.gameObject.SetActiveRecursively(false);
		// 世界地图开放控制
		if (mainLine+1 >= 9||DebugShowAll.isShowAllBuildingDebug) _Word_Btn.gameObject.SetActiveRecursively(true);
		else _Word_Btn.gameObject.SetActiveRecursively(false);

		// The state machine is ticked after the visibility pass, so state code sees the buttons as
		// they are this frame.
		m_pStateMachine.SMUpdate();
	}
	/// <summary>
	/// Lets states and outside code reach the machine, for example to call ChangeState as
	/// LvelUpDelegate does.
	/// </summary>
	public StateMachine<BuildingLevelUp> GetFSM()
	{
		return m_pStateMachine;
	}
	/// <summary>
	/// Telegrams sent to this entity are passed straight to the state machine, and its result is
	/// returned unchanged.
	/// </summary>
	public override bool HandleMessage(Telegram telegram)
	{
		return (m_pStateMachine.HandleMessage(telegram));
	}
	/// <summary>
	/// Builds one request for the network entity. The main command is this entity's ID and the sub
	/// command is m_wSubCode. dataObj starts as an empty array, so a sub code without a case below
	/// is sent with no payload. Each case serializes a struct that the caller must fill beforehand,
	/// and it sets wDataSize from the serialized length.
	/// </summary>
	public void CmdToServer(int m_wSubCode)
	{
		SystemPackage pkg;
		pkg = new SystemPackage();
		
		pkg.state = GameDatas.sGameState;
		pkg.wMainCmdID = (ushort)ID();
		pkg.wSubCmdID = (ushort)m_wSubCode;
		pkg.dataObj = new byte[0];
		switch(m_wSubCode)
		{
			// 建筑升级
			case (int)SUB_GR_BUILDING.SUB_GR_BUILDING_UP:
				// All seven static success flags are cleared before an upgrade request is sent, so
				// none of them still holds a result from an earlier upgrade.
				mainBuildingLvUpSucess = false;
				treasuryBuildingLvUpSucess =false;
				collegeBuildingLvUpSucess = false;
				arenaBuildingLvUpSucess=false;
				shopBuildingLvUpSucess=false;
				marketBuilingLvUpSucess=false;
				altarBuildingLvUpSucess=false;
				CMD_GR_BuildingUp buildingUp;

				buildingUp = new CMD_GR_BuildingUp();
				Debug.Log("建筑类型 "+BuildingType);
				// The server learns which building to upgrade only from BuildingType, which the
				// last building delegate set.
				buildingUp.dwBuildingID = (uint)BuildingType;

				// The byte length is cast to ushort for wDataSize. The same pattern is repeated in
				// every case below.
				byte[] infoBuildingUp = GameTools.StructToBytes(buildingUp);

				pkg.wDataSize = (ushort)infoBuildingUp.Length;

				pkg.dataObj = infoBuildingUp;
			break;
			// cmd_gr_buildingarea must already hold the city ID and page. PreButtonDelegate,
			// NextButtonDelegate and lookArnaCityDelegate fill it just before calling here.
			case (int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA:

				byte[] infoArea = GameTools.StructToBytes(cmd_gr_buildingarea);

				Debug.Log("包长度 "+infoArea.Length+"");
				pkg.wDataSize = (ushort)infoArea.Length;
				pkg.dataObj = infoArea;
				
				break;

			case (int)SUB_GR_BUILDING.SUB_GR_BUILDING_MOVE:
				// moveCityResult is reset to false before the move request goes out, so a true
				// value can only come from a later reply.
				GameDatas.tServerUserData.moveCityResult = false;
				byte[] infoMove = GameTools.StructToBytes(cmd_gr_buildingmove);
				
				pkg.wDataSize = (ushort)infoMove.Length;
				
				pkg.dataObj = infoMove;
			
				break;
			// cmd_gr_buildinfo.dwUserID is set by LookUserIfoDelegate right before this call.
			case (int)SUB_GR_BUILDING.SUB_GR_BUILDING_INFO_BUONDING_USER:
				byte[] info02 = GameTools.StructToBytes(cmd_gr_buildinfo);
				pkg.wDataSize = (ushort)info02.Length;
				pkg.dataObj = info02;
				
				break;
		}
		
		// The message is sent with no delay to FSM_ID.ID_ClientNetWork as CommandToSocket, and the
		// package travels as the first extra-info argument.
		MessageDispatcher.Instance().DispatchMessage(
			0,
			ID(),						// sender ID
			(int)FSM_ID.ID_ClientNetWork,	// receiver ID
			(int)CLIENTSEND.CommandToSocket,					// msg
			this,						// sender
			pkg,						// extra info1
			null);						// extra info2
	}
	/// <summary>
	/// 查看祭坛代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void AltarDelegate(IUIObject obj)
	{
		// Plays the click sound, animates the altar and the tapped button, then opens the altar
		// panel through levelUpNavigation.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(JiTanAnim.gameObject);
		GameTools.DoAnimation(obj.gameObject);
		BuildingType = (int)CityBuilding.CITY_ALTAR;
		levelUpNavigation();
	}
	/// <summary>
	/// Opens the altar panel with no sound or animation, for callers that have no UI object to
	/// pass.
	/// </summary>
	public void AltarDelegateNavigation()
	{
		BuildingType = (int)CityBuilding.CITY_ALTAR;
		levelUpNavigation();
	}
	/// <summary>
	/// 	查看竞技场代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void ArenaDelegate(IUIObject obj)
	{
		// The arena tap path animates the sprite and the tapped button, then calls
		// ArenaNavitgation. That method plays the sound and both arena animations again and also
		// animates _Arena.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(JingJiChangSprite.gameObject);
		GameTools.DoAnimation(JingJiChangAnim.gameObject);
		GameTools.DoAnimation(obj.gameObject);
		ArenaNavitgation();
	}
	/// <summary>
	/// Can be called on its own without a tapped button, because it animates _Arena directly
	/// instead of a passed object.
	/// </summary>
	public void ArenaNavitgation()
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(JingJiChangSprite.gameObject);
		GameTools.DoAnimation(JingJiChangAnim.gameObject);
		GameTools.DoAnimation(_Arena.gameObject);
		BuildingType = (int)CityBuilding.CITY_ARENA;
		levelUpNavigation();
	}
	/// <summary>
	/// 	查看国库代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void ExchequerDelegate(IUIObject obj)
	{
		// Sets the treasury type after the animations have run. The treasury panel builds no extra
		// action buttons.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(JingJiChangAnim.gameObject);
		GameTools.DoAnimation(GuoKuSprite.gameObject);

		GameTools.DoAnimation(_Exchequer.gameObject);
		BuildingType = (int)CityBuilding.CITY_TREASURY;
		levelUpNavigation();
	}
	/// <summary>
	/// 	查看官邸代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void ResidenceDelegate(IUIObject obj)
	{
		// The residence is the main building, so it maps to CITY_MAINBUILDING and gets the tax,
		// reputation and office buttons.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(GuanDiSprite.gameObject);
		GameTools.DoAnimation(obj.gameObject);
		BuildingType = (int)CityBuilding.CITY_MAINBUILDING;
		levelUpNavigation();
	}
	/// <summary>
	/// 查看市场代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void ShopDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		GameTools.DoAnimation(ShiChangSprite.gameObject);
		GameTools.DoAnimation(obj.gameObject);
		BuildingType = (int)CityBuilding.CITY_MARKET;
		levelUpNavigation();
	}
	/// <summary>
	/// 查看商店代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void StoreDelegate(IUIObject obj)
	{
		// This delegate plays no sound itself. SoreNavigation plays it and also repeats both
		// animations before opening the CITY_SHOP panel.
		GameTools.DoAnimation(ShangDianSprite.gameObject);
		
		GameTools.DoAnimation(_Store.gameObject);
		SoreNavigation();
	}
	public void SoreNavigation()
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		GameTools.DoAnimation(ShangDianSprite.gameObject);
		
		GameTools.DoAnimation(_Store.gameObject);
		BuildingType = (int)CityBuilding.CITY_SHOP;
		levelUpNavigation();
	}
	/// <summary>
	/// 查看试练谷代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void CollegeDelegate(IUIObject obj)
	{
		// _Trials and SLG_del both arrive at CITY_COLLEGE, so the trials valley and the college
		// share one panel.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		GameTools.DoAnimation(ShiLianGuAnim.gameObject);
		GameTools.DoAnimation(obj.gameObject);
		BuildingType = (int)CityBuilding.CITY_COLLEGE;
		levelUpNavigation();
	}
	/// <summary>
	/// Awake runs before Start, so mInstance is set before any delegate is hooked. If several
	/// objects carry this component, the last one to wake is the one stored.
	/// </summary>
	void Awake()
	{
		mInstance = this;
	}
	/// <summary>
	/// Opens the college panel from code, with sound but without animations.
	/// </summary>
	public void SLG_del()
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		BuildingType = (int)CityBuilding.CITY_COLLEGE;
		levelUpNavigation();

	}
	/// <summary>
	/// With IsInvoke true, the close is delayed by 0.2 seconds through Invoke. Invoke looks the
	/// method up by its string name, so renaming InvokeCloseLevelPanelAndOpenCdPanel would stop the
	/// call without any compile error. Both paths close the level panel and set _State_Btn to
	/// "DeActive".
	/// </summary>
	public void CloseLevelPanelAndOpenCdPanel(bool IsInvoke)
	{
		_BuildingCd.IsScrollToBootom = true;
		if(IsInvoke)
		{
			Invoke("InvokeCloseLevelPanelAndOpenCdPanel",0.2f);
		}
		else
		{
			LevelPanelClos();
			_BuildingCd._State_Btn.SetToggleState("DeActive");
		}
	}
	public void InvokeCloseLevelPanelAndOpenCdPanel()
	{
		LevelPanelClos();
		_BuildingCd._State_Btn.SetToggleState("DeActive");
		// CancelInvoke removes any other queued calls of the same name, so several
		// CloseLevelPanelAndOpenCdPanel(true) calls in a row result in just one close.
		CancelInvoke("InvokeCloseLevelPanelAndOpenCdPanel");
	}
	/// <summary>
	/// 	升级代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void LvelUpDelegate(IUIObject obj)
	{
		// wSubCode is set before the state change, so the value is already in place when
		// BuildingLevelUp_Send runs. The number 1 is used here as a raw sub code.
		UpdataeGameAudio((MUSIC)(int)M.GAME);	
		wSubCode = 1;
		GetFSM().ChangeState(BuildingLevelUp_Send.Instance());
	}
	/// <summary>
	/// 等级面板关闭
	/// </summary>
	public void LevelPanelClos()
	{
		// The level panel is brought in and then dismissed through its manager. The primary view
		// is restored only when its toggle is not already "ShowPrimary", and the CD list then
		// scrolls to position 1.
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		_level_mgr.BringIn("_level_panel");
		_level_mgr.Dismiss();
		if(_view_primary.ActiveTransBtn.StateName !="ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_BuildingCd._Cd_ScrollList.ScrollListTo(1);

	}
	/// <summary>
	/// Wired to _levelClose in setDelegate. It plays the sound once here and once more inside
	/// LevelPanelClos.
	/// </summary>
	public void LevelCloseDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		LevelPanelClos();
	}
	/// <summary>
	/// 等级管理面板面板
	/// </summary>
	private void levelUpNavigation()
	{
		// Buttons from the previous panel are destroyed before new ones are made. Slots can hold
		// null because some action buttons are created only when unlocked, so null entries are
		// skipped. buttons is then set to null, and it stays null for the treasury, which
		// allocates no array.
		if(buttons != null)
		{
			for (int i = 0; i < buttons.Length; i++) 
			{	
				if(buttons[i] != null)
				{
					Destroy(buttons[i].gameObject);
				}
			}
			buttons = null;
		}
		// The text is cleared before the coroutine starts, because the coroutine fills it only
		// after it has yielded at least one frame.
		_Info.Text = string.Empty;
		_Level_Info.Text = string.Empty;
		StartCoroutine(createLevelUpButtons());
	}

	/// <summary>
	/// 	获取建筑升级的CD时间
	/// </summary>
	/// <returns>The building time.</returns>
	/// <param name="type">Type.</param>
	/// <param name="level">Level.</param>
	public int GetBuildingTime(int type,int level)
	{
		// Returns the upgrade time for the next level by reading the row whose Level is level+1
		// from that building's table. For example, main level 5 reads DT_MnsnInf at Level 6. If
		// several rows match, the last one read wins. If no row matches, or the type is not
		// listed, the result stays -1. The treasury and altar tables name the column TimeCount,
		// and the others name it CDTime.
		int time = -1;
		if(time > 40) return -1;
		switch(type)
		{
			case (int)CityBuilding.CITY_MAINBUILDING://主城
				// Each query runs inside a fresh transaction on the shared ClientSqllite
				// connection, and Commit is called before the returned reader is read.
				SqliteTransaction sqltMnsnInf01=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerMnsnInf01 = QueryByValue(sqltMnsnInf01,"SELECT CDTime FROM DT_MnsnInf WHERE Level = @value",level+1);
				sqltMnsnInf01.Commit();
				while(readerMnsnInf01.Read())
				{
					time =readerMnsnInf01.GetInt32(readerMnsnInf01.GetOrdinal("CDTime"));
				}
				break;
			case (int)CityBuilding.CITY_TREASURY://国库
				SqliteTransaction sqltTrsyInf1=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerTrsyInf1 = QueryByValue(sqltTrsyInf1,"SELECT TimeCount FROM DT_TrsyInf WHERE Level = @value",level+1);
				sqltTrsyInf1.Commit();
				while(readerTrsyInf1.Read())
				{
					time =readerTrsyInf1.GetInt32(readerTrsyInf1.GetOrdinal("TimeCount"));
				}
				break;
			case (int)CityBuilding.CITY_COLLEGE://学院
				SqliteTransaction sqltCllgInf=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerCllgInf = QueryByValue(sqltCllgInf,"SELECT CDTime FROM DT_CllgInf WHERE Level = @value",level+1);
				sqltCllgInf.Commit();
				while(readerCllgInf.Read())
				{
					time =readerCllgInf.GetInt32(readerCllgInf.GetOrdinal("CDTime"));
				}
				break;
			case (int)CityBuilding.CITY_ARENA://竞技场
				SqliteTransaction sqltArnInf1=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerArnInf1 = QueryByValue(sqltArnInf1,"SELECT CDTime FROM DT_ArnInf WHERE Level = @value",level+1);
				sqltArnInf1.Commit();
				while(readerArnInf1.Read())
				{
					time =readerArnInf1.GetInt32(readerArnInf1.GetOrdinal("CDTime"));
				}
				break;
			case (int)CityBuilding.CITY_SHOP://商店
				SqliteTransaction sqltStrInf1=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerStrInf1 = QueryByValue(sqltStrInf1,"SELECT CDTime FROM DT_StrInf WHERE Level = @value",level+1);
				sqltStrInf1.Commit();
				while(readerStrInf1.Read())
				{
					time =readerStrInf1.GetInt32(readerStrInf1.GetOrdinal("CDTime"));
				}
				break;
			case (int)CityBuilding.CITY_MARKET://市场
				SqliteTransaction sqltMarketInf=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerMarketInf = QueryByValue(sqltMarketInf,"SELECT CDTime FROM DT_MarketInf WHERE Level = @value",level+1);
				sqltMarketInf.Commit();
				while(readerMarketInf.Read())
				{
					time =readerMarketInf.GetInt32(readerMarketInf.GetOrdinal("CDTime"));
				}
				break;
			case (int)CityBuilding.CITY_ALTAR://祭坛
				SqliteTransaction sqltAltinf1=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerAltinf1 = QueryByValue(sqltAltinf1,"SELECT TimeCount FROM DT_Altinf WHERE Level = @value",level+1);
				sqltAltinf1.Commit();
				while(readerAltinf1.Read())
				{
					time =readerAltinf1.GetInt32(readerAltinf1.GetOrdinal("TimeCount"));
				}
				break;
		}
		// UpdataLevelText shows this value as a number of minutes.
		return time;
	}
	/// <summary>
	/// 	更新等级信息
	/// </summary>
	/// <param name="BuildingType">Building type.</param>
	private string levelColor;
	/// <summary>
	/// The BuildingType parameter hides the field of the same name. Every case follows one rule: at
	/// level L the upgrade button is shown only while L+1 ≤ 40. For example, level 39 shows
	/// "upgrade to Lv40" with its silver cost and time, while level 40 hides and disables _levelUp
	/// and shows the max-level text. The time is looked up before this check, so at level 40
	/// GetBuildingTime queries Level 41.
	/// </summary>
	public void UpdataLevelText(int BuildingType)
	{
		int time = 0;
		// The square-bracket colour tag is prefixed to the level label, and the info lines use the
		// same markup.
		levelColor = "[#000000]";
		switch(BuildingType)
		{
			case (int)CityBuilding.CITY_MAINBUILDING:
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;

				time = GetBuildingTime((int)CityBuilding.CITY_MAINBUILDING, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"官邸已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"官邸升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel,CityBuilding.CITY_MAINBUILDING)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_TREASURY://国库
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_TREASURY, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"国库已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"国库升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel,CityBuilding.CITY_TREASURY)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_COLLEGE://学院
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_COLLEGE, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"学院已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"试炼谷升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel,CityBuilding.CITY_COLLEGE)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_ARENA://竞技场
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_ARENA, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"竞技场已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"竞技场升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel,CityBuilding.CITY_ARENA)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_SHOP://商店
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_SHOP, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"商店已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"商店升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel,CityBuilding.CITY_SHOP)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_MARKET://市场
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_MARKET, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"市场已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"市场升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel,CityBuilding.CITY_MARKET)
						+"银币.消耗"+time+"分钟";
				}
				break;
			case (int)CityBuilding.CITY_ALTAR://祭坛
				_BuildingLevelText.Text =levelColor+"Lv"+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel;
				
				time = GetBuildingTime((int)CityBuilding.CITY_ALTAR, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel);
				if(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel+1 >40)
				{
					_levelUp.controlIsEnabled=false;
					_levelUp.Hide(true);
					_Info.Text = "[#FFFF00 ]"+"魔法矩阵已经达到最高等级";
				}else
				{
					_levelUp.controlIsEnabled=true;
					_levelUp.Hide(false);
					_Info.Text = "[#FFFF00 ]"+"魔法矩阵升级到Lv"+(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel+1)+",需要"+GetBuingLevelSilver(GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel,CityBuilding.CITY_ALTAR)
						+"银币.消耗"+time+"分钟";
				}
				break;
		}
	}
	/// <summary>
	/// 	创建面板
	/// </summary>
	/// <returns>The level up buttons.</returns>
	protected IEnumerator createLevelUpButtons()
	{
		// Coroutine that builds the panel for the current BuildingType. In a Unity coroutine,
		// yielding an ordinary object resumes on the next frame, so each yield return of a button
		// or array spreads the building of buttons over frames. Every building case first clears
		// its own success flag and points _levelUp at LvelUpDelegate; the treasury does this too
		// but builds no action buttons. The cost text is filled after the switch, and then the
		// panel is brought in.
		_build_Sprite.SetSpriteTexture(BuildingType);
		_levelUp.Text = "[#663300 ]"+"升级";
		Texture2D _NameTexture;
		switch(BuildingType)
		{
			case (int)CityBuilding.CITY_MAINBUILDING://主城
				mainBuildingLvUpSucess=false;
				// The main building has three slots. Tax and reputation always appear, while the
				// office button needs cbMainJobLine+1 > 16, that is mainLine ≥ 16.
				buttons = new UIButton[3];
				Debug.Log("主城级别  "+GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel);
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/73");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 征税
						case 0:
							// Each button is created at its slot's world position and then moved
							// under _levelUp_parent.parent. Setting transform.parent keeps the
							// world position, so the button stays on its slot.
							buttons[i] = (UIButton)Instantiate(
								_levelUpPrefab, 
								Slots[i].position,
								Quaternion.identity
								);
							
							buttons[i].transform.parent = _levelUp_parent.parent;
							buttons[i].Text = "[#663300 ]"+"征税";
							buttons[i].SetValueChangedDelegate(_Revenue_Save.RevenueSaveDelegate);
							yield return buttons[i];
						break;
						// 声望
						case 1:
							buttons[i] = (UIButton)Instantiate(
							_levelUpPrefab,
							Slots[i].position,
							Quaternion.identity
							);
							buttons[i].transform.parent = _levelUp_parent.parent;
							buttons[i].Text = "[#663300 ]"+"声望";
							buttons[i].SetValueChangedDelegate(_Repute.ReputeSaveDelegate);
							yield return buttons[i];
						break;
						// 官职
						case 2:
							byte mainLine = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
							if(mainLine+1 > 16 ||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"官职";
								buttons[i].SetValueChangedDelegate(_Govment_Save.GovmentSaveDelegate);
								yield return buttons[i];
							}
						 break;
					}
				}
				// A hint is shown at main level 14, because reaching level 15 is what unlocks the
				// market and altar in Update (cbMainLevel ≥ 15). At any other level the label's
				// scale is reset to 1 and a plain description is shown.
				yield return buttons;
				int mainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
				if(mainLevel == 14)
				{
					_Level_Info.Text = "[#ff0000]"+"升级15级关闭新手资源保护,开启粮市与祭坛,来转换粮草与魔法";
					GameTools.DoAnimation(_Level_Info.gameObject);
				}else
				{
					_Level_Info.transform.localScale = new Vector3(1f,1f,1f);
					_Level_Info.Text = "英雄的重要建筑,是提升英雄能力和发展资源经济的基础.";
				}
				break;
			// The treasury creates no action buttons, so buttons remains null from
			// levelUpNavigation.
			case (int)CityBuilding.CITY_TREASURY://国库
				treasuryBuildingLvUpSucess = false;
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/74");
				_buildNameSprite.SetTexture(_NameTexture);
				_Level_Info.Text = "升级国库可大量增加征税时候的银币数量";
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				break;
			case (int)CityBuilding.CITY_COLLEGE://学院
				collegeBuildingLvUpSucess = false;
				// College unlocks are checked one by one. Skills need cbMainJobLine > 1 with no
				// +1, that is mainLine ≥ 2. Talent needs both player level and college level ≥ 10.
				// The exclusive button needs player level ≥ 13.
				buttons = new UIButton[3];
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/72");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 技能
						case 0:
							byte skillFOrMainJob = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
							if(skillFOrMainJob > 1||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"技能";
								buttons[i].SetValueChangedDelegate(_college.JinengDelegate);
								yield return buttons[i];
							}
							break;
						// 天赋
						case 1:
							int CollegeLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
							int openTalentForLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
							if((openTalentForLevel>=10 && CollegeLevel >= 10)||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"天赋";
								buttons[i].SetValueChangedDelegate(_college.TianFuDelegate);
								yield return buttons[i];
							}
							break;
						// 专属
						case 2:
							int openZhuanShuForUserLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
							if(openZhuanShuForUserLevel >= 13||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"专属";
								buttons[i].SetValueChangedDelegate(_college.ZhuanShuDelegate);
								yield return buttons[i];
								// The second yield makes the coroutine wait one more frame after
								// the exclusive button.
								yield return buttons[i];
							}
						 break;
					}
				}
				
				yield return buttons;
				_Level_Info.Text = "一个优秀的英雄需要在学院中不断的修炼自己的技能";
				
				break;
			case (int)CityBuilding.CITY_ARENA://竞技场
				arenaBuildingLvUpSucess=false;
				// The array has three entries, but only slots 0 and 1 are checked, so slot 2 stays
				// null. Training needs mainLine ≥ 1, and solo PvP needs mainLine ≥ 16.
				buttons = new UIButton[3];
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/71");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 修炼
						case 0:
							byte traningForMainJob = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
							if(traningForMainJob+1 > 1||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"修炼";
								buttons[i].SetValueChangedDelegate(_Arena_Save.ArenaSaveDelegate);
								yield return buttons[i];
							}
							break;
						// 个人赛
						case 1:
							byte singlePvpForMainJob = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
							if(singlePvpForMainJob+1 > 16||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"个人赛";
								buttons[i].SetValueChangedDelegate(_GeRenSai.GeRenSaiBtnListener);
								yield return buttons[i];
							}
						 break;
					}
				}
				
				yield return buttons;
				_Level_Info.Text = "英雄升级场所,"+"英雄等级越高,"+"技能越高,威力也会更大.";
				break;
			case (int)CityBuilding.CITY_SHOP://商店
				shopBuildingLvUpSucess=false;
				// Only slot 0 is used. The threshold mainLine ≥ 11 matches the one Update uses to
				// show _Store.
				buttons = new UIButton[3];
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/76");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 商店
						case 0:
							byte mainLine = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
							if(mainLine+1 >= 12||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"商店";
								buttons[i].SetValueChangedDelegate(_systemShop.SystemShopDelegate);
								yield return buttons[i];
							}
							break;
					}
				}
				
				yield return buttons;
				_Level_Info.Text = "商店等级越高,"+"装备升级强化的次数越多."+"并可购买装备.";
				break;
			case (int)CityBuilding.CITY_MARKET://市场
				marketBuilingLvUpSucess = false;
				// The market allocates a single slot. Its grain button uses the same main-level ≥
				// 15 rule that makes the market visible.
				buttons = new UIButton[1];
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/75");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 粮市
						case 0:
							byte foodFOrMainJob = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
							if(foodFOrMainJob >= 15||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"粮市";
								buttons[i].SetValueChangedDelegate(_Food_PriceChange.PriceChangeDelegate);
								yield return buttons[i];
							}
							break;

					}
				}
				
				yield return buttons;
				_Level_Info.Text = "市场可以为英雄提供粮食补充生命,"+"花费银币买卖.";
				break;
			case (int)CityBuilding.CITY_ALTAR://祭坛
				altarBuildingLvUpSucess=false;
				// The altar gives two buttons under the same level-15 rule. The convert button
				// does not yield, and this case has no trailing yield return buttons, unlike the
				// others.
				buttons = new UIButton[2];
				_levelUp.SetValueChangedDelegate(LvelUpDelegate);
				_NameTexture = (Texture2D)Resources.Load("_View_JianZhuShengJi/77");
				_buildNameSprite.SetTexture(_NameTexture);
				for (int i = 0; i < buttons.Length; i++) 
				{	
					switch(i)
					{
						// 转换魔法
						case 0:
							byte magicFOrMainJob = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
							if(magicFOrMainJob >= 15||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"转换魔法";
								buttons[i].SetValueChangedDelegate(_Convm.CovmChangeDelegate);
							}
							break;
						case 1:
							byte getMagicFOrMainJob = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
							if(getMagicFOrMainJob >= 15||DebugShowAll.isShowAllBuildingDebug)
							{
								buttons[i] = (UIButton)Instantiate(
									_levelUpPrefab,
									Slots[i].position,
									Quaternion.identity
									);
								buttons[i].transform.parent = _levelUp_parent.parent;
								buttons[i].Text = "[#663300 ]"+"领取魔法";
								buttons[i].SetValueChangedDelegate(_Gainm.GameDelegate);
								yield return buttons[i];
							}
						break;
					}
				}
				_Level_Info.Text = "魔法需要用粮食来兑换,"+"英雄没有魔法将不能释放技能.";
				break;
		}
		// The cost and time text is written only after the buttons exist. One more frame passes
		// before the panel is brought in. The primary view is dismissed only when it is not in
		// "ShowPrimary", and _Jzdl_Toogle is set to "Active" only if it is not already in that
		// state.
		UpdataLevelText(BuildingType);
		yield return buttons;
		_level_mgr.BringIn("_level_panel");
		if(_view_primary.ActiveTransBtn.StateName !="ShowPrimary")
		{
			_view_primary.dimissAll();
		}
		if(_Jzdl_Toogle.StateName != "Active") _Jzdl_Toogle.SetToggleState("Active");
	}
	/// <summary>
	/// 	创建学院面板上的按钮
	/// </summary>
	public void openPnelButtons()
	{
		// Starts openButton, which adds buttons that became unlocked while the panel was already
		// open.
		StartCoroutine(openButton());
	}
	/// <summary>
	/// 	打开按钮
	/// </summary>
	/// <returns>The button.</returns>
	public IEnumerator openButton()
	{
		// Only the college case does any work. It expects buttons to be the three-slot array from
		// createLevelUpButtons, because buttons.Length is read with no null check.
		switch(BuildingType)
		{
			case (int)CityBuilding.CITY_MAINBUILDING://主城

				break;
			case (int)CityBuilding.CITY_COLLEGE://学院
				int OpenButton = 0;
				for (; OpenButton < buttons.Length; OpenButton++) 
				{	
					switch(OpenButton)
					{
						// 天赋
						case 1:
							int CollegeLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
							int openTalentForLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
							if((openTalentForLevel>=10 && CollegeLevel >= 10)||DebugShowAll.isShowAllBuildingDebug)
							{
								// The null check stops a second talent button from being made if
								// one is already in slot 1. The condition is the same one
								// createLevelUpButtons uses.
								if(buttons[OpenButton] == null)
								{
									buttons[OpenButton] = (UIButton)Instantiate(
										_levelUpPrefab,
										Slots[OpenButton].position,
										Quaternion.identity
										);
									buttons[OpenButton].transform.parent = _levelUp_parent.parent;
									buttons[OpenButton].Text = "[#663300 ]"+"天赋";
									buttons[OpenButton].SetValueChangedDelegate(_college.TianFuDelegate);
								}
								yield return buttons[OpenButton];
							}
							break;
					}
				}
				yield return buttons;
			break;
			case (int)CityBuilding.CITY_ARENA://竞技场

			break;
			case (int)CityBuilding.CITY_SHOP://商店

				break;
			case (int)CityBuilding.CITY_MARKET://市场

			break;
			case (int)CityBuilding.CITY_ALTAR://祭坛

			break;
		}
	}
	/*
	 * 世界选择面板
	 * */
	public UIButton _jlinWordCity;
	/// <summary>
	/// World map radio button. Update controls whether it is visible, and worldRadioDelegate
	/// decides whether it may open.
	/// </summary>
	public UIRadioBtn _Word_Btn;
	public  UIButton[]	_WordCityBtns;
	public SimpleSprite[]	_WordCitySprites;
	public SimpleSprite[] _WorldFaceSprites;

	public CMD_GR_BuildingUserInfo cmd_gr_builduserinfo;
	/// <summary>
	/// The city picked last on the world map. WrodCityBtnsDelegate sets it, and area paging,
	/// joining a city, ViewWorldUpdateSave and AreaSelectDelegate all read it.
	/// </summary>
	public WORLD_INFO baseWorldInfo;
	public SimpleSprite _dialogueIcon;
	/// <summary>
	/// Called from Start. The city buttons themselves are hooked later, in ViewWorldUpdate.
	/// </summary>
	public void initWoldDelegate()
	{
		_Word_Btn.SetValueChangedDelegate(worldRadioDelegate);
	}
	/// <summary>
	/// button.Data holds the WORLD_INFO that ViewWorldUpdate stored. City ID 1 hides the look-area
	/// button. City ID 15 opens the Zhengzhan view through LookChiBi; any other ID toggles the
	/// BUILDING item and brings in the area city and world cities info views.
	/// </summary>
	public void WrodCityBtnsDelegate(IUIObject obj)
	{
		UIButton button = (UIButton)obj;
		
		baseWorldInfo = (WORLD_INFO)button.Data;
		if(baseWorldInfo.ID == 1)
		{
			_lookArnaCity.controlIsEnabled= false;
			_lookArnaCity.Hide(true);
		}else
		{
			_lookArnaCity.controlIsEnabled= true;
			_lookArnaCity.Hide(false);
		}
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		if(baseWorldInfo.ID == 15)
		{
			_Zhengzhan.LookChiBi();
		}else
		{
			BringInPkg = new int[]{(int)NAVIGATION_ACTION.AREA_CITY,(int)NAVIGATION_ACTION.WORLD_CITIES_INFO};
			_BringIn = new Dictionary<int,int[]>();
			_BringIn.Add(0,BringInPkg);
			UpdataViewItem(NAVIGATION_MESSAGE.Toggle,new int[]{(int)NAVIGATION_ACTION.BUILDING});
			ViewNavigation(NAVIGATION_MESSAGE.bringIn,_BringIn);
		}
		// The area sprite is updated for every choice, including ID 15.
		_Area_Sprite.SetAreaSpriteText(baseWorldInfo.ID);
		Debug.Log(" "+baseWorldInfo.ID+" "+baseWorldInfo.Level+" "+baseWorldInfo.CountryId);
	}
	/// <summary>
	///		世界地图进出代理
	/// </summary>
	/// <param name="obj">Object.</param>
	public void worldRadioDelegate(IUIObject obj)
	{
		// Only a change to true is handled. If the main quest line is 8 or lower, a dialog is
		// shown and the radio is set back to false, so the map does not open.
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio((MUSIC)(int)M.GAME);
			byte mainLineMission = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
			Debug.Log("主线任务 "+mainLineMission);
			if(mainLineMission <= 8)
			{
				dialogue(100,"只有完成搬迁'徐州之林'任务后可进入");
				btn.Value = false;
			}else
			{
				worldRadioNavigation();
			}
			
		}
	}
	/// <summary>
	/// The navigation dictionaries are rebuilt first, because the dismiss and bring-in calls read
	/// _DissMiss and _BringIn right after. The Primary view is dismissed, and the building and area
	/// info panel views are brought in.
	/// </summary>
	public void worldRadioNavigation()
	{
		initWorldNavigationArray();
		UpdataViewItem(NAVIGATION_MESSAGE.toggleBack,new int[]{(int)NAVIGATION_ACTION.BUILDING});
		ViewNavigation(NAVIGATION_MESSAGE.dimiss,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.bringIn,_BringIn);
	}
	/// <summary>
	/// All city handlers are detached and every city sprite is hidden first, so only cities
	/// returned by the query below end up active. The face sprite shown is the one whose 1-based
	/// position equals cbCityNumber.
	/// </summary>
	public void ViewWorldUpdate()
	{
		CityAudioMgr.instance.OpenWorld();
		UpdataeGameAudio((MUSIC)(int)M.WORLD_MAP);
		foreach(UIButton button in _WordCityBtns)
		{
			button.RemoveValueChangedDelegate(WrodCityBtnsDelegate);
		}
		foreach(SimpleSprite sprite in _WordCitySprites)
		{
			sprite.renderer.enabled = false;
		}
		int index = 1;
		foreach(SimpleSprite sprite in _WorldFaceSprites)
		{
			int citynumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
			if(citynumber == index)
			{
				sprite.Hide(false);
			}else
			{
				sprite.Hide(true);
			}
			index ++;
		}
		int level = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
		int tyro = GameDatas.tServerUserData.c_gr_l.bTyro;
		SqliteDataReader reader;
		SqliteTransaction sqlt=ClientSqllite.db.SqlConnection().BeginTransaction();
		// Selects every city whose Level is at or below the main building level. For example, main
		// level 20 enables every city row with Level ≤ 20.
		reader = QueryByValue(sqlt,"SELECT * FROM DT_ThWldInf WHERE Level <= @value",level);
		sqlt.Commit();
		int id = 0;
		int dealLevel = 0;
		int army = 0;
		while(reader.Read())
		{
			id = reader.GetInt32(reader.GetOrdinal("ID"));
			string name = reader.GetString(reader.GetOrdinal("Name"));
			dealLevel = reader.GetInt32(reader.GetOrdinal("Level"));
			army = reader.GetInt32(reader.GetOrdinal("CountryID"));
			WORLD_INFO info; 
			info = new WORLD_INFO();
			info.ID = id;
			info.Level = dealLevel;
			info.CountryId = army;
			// ID-1 is used as the array index, so city IDs in DT_ThWldInf must run from 1 to the
			// length of _WordCityBtns and _WordCitySprites.
			_WordCityBtns[id-1].Data = info;
			_WordCityBtns[id-1].renderer.enabled = true;
			_WordCityBtns[id-1].SetValueChangedDelegate(WrodCityBtnsDelegate);
			_WordCitySprites[id-1].renderer.enabled = true;
			Debug.Log("城池名称 "+name+" 等级限制 "+dealLevel+" 属于那个国家 "+army+" 角色等级 "+level+"  属于"+tyro);
		}
		
	}
	/// <summary>
	/// Decides whether the join-city button is shown for baseWorldInfo, comparing it with the
	/// player's current city from cbCityNumber. The current city's CountryID is looked up, and the
	/// rules then apply in order, stopping at the first match.
	/// </summary>
	public void ViewWorldUpdateSave()
	{
		int baseCountry = baseWorldInfo.CountryId;
		Debug.Log("%%%%%%%%%%%%%%%%% ^^^^^^ 更新");
		int currentCity = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		int index = 1;
		foreach(SimpleSprite sprite in _WorldFaceSprites)
		{
			if(currentCity == index)
			{
				sprite.Hide(false);
			}else
			{
				sprite.Hide(true);
			}
			index ++;
		}
		int country = 0;
		SqliteTransaction sqlt=ClientSqllite.db.SqlConnection().BeginTransaction();
		SqliteDataReader reader = QueryByValue(sqlt,"SELECT CountryID FROM DT_ThWldInf WHERE ID = @value",currentCity);
		sqlt.Commit();
		while(reader.Read())
		{
			country = reader.GetInt32(reader.GetOrdinal("CountryID"));
		}
		// Rules that hide the button: current CountryID above 0 with target CountryID 0; the
		// target being the current city; or, within one CountryID, a target ID below the current
		// city. For example, current city 3 and target 2 with the same CountryID are hidden.
		if(country > 2 && baseCountry == 0)
		{
			_jlinWordCity.gameObject.active = false;
			return ;
		}
		if(currentCity == baseWorldInfo.ID)
		{
			Debug.Log("自己在的城池");
			_jlinWordCity.gameObject.active = false;
			return;
		}
		if(currentCity > baseWorldInfo.ID && baseCountry == country)
		{
			Debug.Log("不能回班");
			_jlinWordCity.gameObject.active = false;
			return;
		}
		if(country > 0 && baseCountry == 0)
		{
			_jlinWordCity.gameObject.active = false;
			return;
		}
		
		Debug.Log("userCountry "+country+" country "+baseCountry);
		// Reached only when the current CountryID is 0, and then the button is shown.
		if(country == 0 || baseCountry == 0)
		{
			Debug.Log("新手城池");
			_jlinWordCity.gameObject.active = true;
			return;
		}
		// Otherwise the button is shown only when both CountryIDs match. For example, current city
		// 3 and target 5 with CountryID 1 each show the button.
		if(baseCountry != country || (currentCity > 1 && baseCountry == 0))
		{
			_jlinWordCity.gameObject.active = false;
		}else
		{
			_jlinWordCity.gameObject.active = true;
		}
	}
	/// <summary>
	/// Same steps as worldRadioNavigation, without the quest-line check.
	/// </summary>
	public void WorldNavigation()
	{
		initWorldNavigationArray();
		UpdataViewItem(NAVIGATION_MESSAGE.toggleBack,new int[]{(int)NAVIGATION_ACTION.BUILDING});
		ViewNavigation(NAVIGATION_MESSAGE.dimiss,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.bringIn,_BringIn);
		
	}
	/// <summary>
	/// Fills the bring-in, dismiss and bring-back dictionaries under key 0. The bring-in targets
	/// the building and area info panel, while Primary is both dismissed and listed for bringing
	/// back.
	/// </summary>
	public void initWorldNavigationArray()
	{
		BringInPkg = new int[]{(int)NAVIGATION_ACTION.BUILDING,(int)NAVIGATION_ACTION.AREA_INFO_PANEL};
		DissMissPkg = new int[]{(int)NAVIGATION_ACTION.Primary};
		BringInBackPgk = new int[]{(int)NAVIGATION_ACTION.Primary};
		_BringIn = new Dictionary<int,int[]>();
		_BringIn.Add(0,BringInPkg);
		_DissMiss = new Dictionary<int,int[]>();
		_DissMiss.Add(0,DissMissPkg);
		_BringInBack = new Dictionary<int,int[]>();
		_BringInBack.Add(0,BringInBackPgk);
	}
	/// <summary>
	/// Builds exactly the same three dictionaries as initWorldNavigationArray.
	/// </summary>
	public void initWorldNavigationBackArray()
	{
		BringInPkg = new int[]{(int)NAVIGATION_ACTION.BUILDING,(int)NAVIGATION_ACTION.AREA_INFO_PANEL};
		DissMissPkg = new int[]{(int)NAVIGATION_ACTION.Primary};
		BringInBackPgk = new int[]{(int)NAVIGATION_ACTION.Primary};
		_BringIn = new Dictionary<int,int[]>();
		_BringIn.Add(0,BringInPkg);
		_DissMiss = new Dictionary<int,int[]>();
		_DissMiss.Add(0,DissMissPkg);
		_BringInBack = new Dictionary<int,int[]>();
		_BringInBack.Add(0,BringInBackPgk);
	}
	/*
	 * 区域选择面板
	 * */
	public ArrayList _pathActors;
	/// <summary>
	/// The slot arrays are indexed together by slot number, and ViewAreaUpdate places players at
	/// slot (wCityPos-1)%16. _AreaItems, _AreaButtons, _AreaSprites, _AreaNames and _AreaBgs
	/// therefore need matching lengths of at least 16.
	/// </summary>
	public UIStateToggleBtn[]	_AreaItems;
	public UIButton[] _AreaButtons;
	public SimpleSprite[]	_AreaSprites;
	public SpriteText[] _AreaNames;
	public SimpleSprite[] _AreaBgs;
	public Material[] _materials;
	public Material[] _FontMaterial;
	public SimpleSprite[] _pathSprites;
	/// <summary>
	/// Zero-based page of the area list. Page 0 is shown as 001, and NextButtonDelegate wraps it
	/// back to 0 at 300.
	/// </summary>
	[HideInInspector]
	public int currentPath;
	public UIButton _lookArnaCity ;
	public UIButton _jlinArnaCity ;
	public UIButton _PreButton ;
	public UIButton _NextButton ;
	/// <summary>
	/// Request body for an area page. A new one is built before each page request.
	/// </summary>
	public CMD_GR_BuildingArea cmd_gr_buildingarea;
	public CMD_GR_BuildingInfo cmd_gr_buildinfo;
	public UIButton _AttackAreaBtn;
	public UIButton _LookAreaBtn;
	/// <summary>
	/// Request body for moving to another city. joinArnaCityLogic fills it.
	/// </summary>
	public CMD_GR_BuildingMove cmd_gr_buildingmove;
	/// <summary>
	/// The area row last chosen through the look or attack buttons. ViewUpdateLookUser reads the
	/// name and position from it.
	/// </summary>
	private CMD_GR_BuildingAreaInfo currentLookUserInfo;
	/// <summary>
	/// ViewAreaUpdate builds a key by joining a country digit with 9, 39 or 40 and looks the key up
	/// here, and the matching index becomes the toggle state. For example, country 1 with level 20
	/// gives "139", found at index 6, and country 2 with level 5 gives "29", found at index 1.
	/// </summary>
	private int[] Level = new int[]{19,29,39,49,59,69,139,239,339,439,539,639,140,240,340,440,540,640};
	/// <summary>
	/// Called from Start. _pathActors must exist before any area reply is stored in it. Every slot
	/// starts hidden and disabled until ViewAreaUpdate fills it.
	/// </summary>
	public void initAreaCityDelegate()
	{
		_pathActors = new ArrayList();
		_lookArnaCity.SetValueChangedDelegate(lookArnaCityDelegate);
		_jlinArnaCity.SetValueChangedDelegate(joinArnaCityDelegate);
		_PreButton.SetValueChangedDelegate(PreButtonDelegate);
		_NextButton.SetValueChangedDelegate(NextButtonDelegate);
		for(int i = 0;i < _AreaItems.Length;i++)
		{
			_AreaItems[i].controlIsEnabled = false;
			_AreaSprites[i].Hide(true);
			_AreaButtons[i].controlIsEnabled = false;
			_AreaButtons[i].SetValueChangedDelegate(AreaSelectDelegate);
			_AreaNames[i].Hide(true);
			_AreaBgs[i].Hide(true);
		}
		_AttackAreaBtn.SetValueChangedDelegate(AttakUserDelegate);
		_LookAreaBtn.SetValueChangedDelegate(LookUserIfoDelegate);
	}
	/// <summary>
	/// button.Data is the CMD_GR_BuildingAreaInfo that AreaSelectDelegate copied onto _LookAreaBtn.
	/// Its user ID goes into cmd_gr_buildinfo before the info request is sent.
	/// </summary>
	public void LookUserIfoDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		UIButton button = (UIButton)obj;
		
		currentLookUserInfo = (CMD_GR_BuildingAreaInfo)button.Data;
		cmd_gr_buildinfo.dwUserID= currentLookUserInfo.dwUserID;
		CmdToServer((int)SUB_GR_BUILDING.SUB_GR_BUILDING_INFO_BUONDING_USER);
	}
	public UpdataUserSpirte _UpdataUserSpirte;
	public SpriteText _BuildingLevelText; 
	public BuildingCd _BuildingCd;
	public SimpleSprite GuanDiSprite;
	public SimpleSprite GuoKuSprite;
	public SimpleSprite JingJiChangSprite;
	public SimpleSprite ShangDianSprite;
	public SimpleSprite ShiChangSprite;
	public PackedSprite JingJiChangAnim;
	public PackedSprite JiTanAnim;
	public PackedSprite ShiLianGuAnim;
	public GeRenSai _GeRenSai;
	/// <summary>
	/// Static, so other code can read which kind of PvP was requested last. AttakUserDelegate sets
	/// it.
	/// </summary>
	public static int pvp_type;
	/// <summary>
	/// Fills the look-user panel from the server reply in cmd_gr_buildUserInfo, plus the name and
	/// position from currentLookUserInfo. SetLevelInfo is called twice, and the later call with
	/// value.dwLevel is the one left. UpdateUserSprite receives the local player's dwLevel.
	/// </summary>
	public void ViewUpdateLookUser()
	{
		var value = GameDatas.tServerUserData.cmd_gr_buildUserInfo;
		Debug.Log("a用户标识 \t:"+GameDatas.tServerUserData.cmd_gr_buildUserInfo.dwUserID);
		Debug.Log("a职业 \t\t:"+GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbOccupation);
		Debug.Log("a所属国家 \t:"+GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbCountry);
		Debug.Log("a角色官职 \t:"+GameDatas.tServerUserData.cmd_gr_buildUserInfo.cbGovenmentPos);
		Debug.Log("a状态 \t\t:"+GameDatas.tServerUserData.cmd_gr_buildUserInfo.lState);
		_lookUser.SetOccInfo(value.cbOccupation);
		int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
		_lookUser.SetLevelInfo(level);
		_lookUser.SetGuoJiaInfo(value.cbCountry);
		_lookUser.SetGuanZhiInfo(value.cbGovenmentPos);
		_lookUser.SetStateInfo(value.lState);
		// The name is decoded as UTF-16 through Encoding.Unicode, and CstringZero is then applied
		// to the result.
		_lookUser.SetNameInfo(GameTools.CstringZero(Encoding.Unicode.GetString(currentLookUserInfo.szPlayerName)));
		_lookUser.SetPaiHangInfo(value.dwEquipLevel);
		_lookUser.SetLevelInfo((int)value.dwLevel);
		_lookUser.SetDiQuInfo(currentLookUserInfo.wCityPos);
		_UpdataUserSpirte.UpdateUserSprite(level,value.dwEquipLevel,value.cbOccupation);
		int cityNumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		// The attack button is hidden while the player's own city number is 0, 1 or 2, the same
		// cities AttakUserDelegate refuses.
		if(cityNumber == 1 || cityNumber == 2 || cityNumber == 0)_AttackAreaBtn.gameObject.SetActiveRecursively(false);
		else _AttackAreaBtn.gameObject.SetActiveRecursively(true);
		base.closeScreenLock();
	}
	public void ViewUpdateLookUserSave()
	{
		ViewUpdateLookUser();
	}
	/// <summary>
	/// The checks run in order. First, an own city of 0, 1 or 2 ends with a dialog. Next, the
	/// navigation arrays and warType are set. Last, a target with bCanBeAtk ≤ 0 ends with a
	/// protection dialog. The request goes through ClientToServer instead of this class's
	/// CmdToServer.
	/// </summary>
	public void AttakUserDelegate(IUIObject obj)
	{

		UpdataeGameAudio((MUSIC)(int)M.GAME);
		int CityNumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		if(CityNumber == 1||CityNumber == 2||CityNumber == 0)
		{
			dialogue(100,"在新手城池内不允许进行PVP活动");
			return;	
		}
		initAttackNavigationArray();
		Zhengzhan.warType = WarType.AttackUser;
		UIButton button = (UIButton)obj;
		currentLookUserInfo = (CMD_GR_BuildingAreaInfo)button.Data;
		if(currentLookUserInfo.bCanBeAtk <= 0)
		{
			dialogue(100,"玩家处于受保护状态");
			return;	
		}
		int userId = (int)currentLookUserInfo.dwUserID;
		TiaoZhanUserId tyuid;
		tyuid = new TiaoZhanUserId();
		// dwUserID is passed through int on its way to uint, and the struct is then serialized as
		// the payload.
		tyuid.userid = (uint)userId;
		byte[] datatyuid = GameTools.StructToBytes(tyuid);
		pvp_type = (int)CMDPVPClientCode.PVPTYPE.PVP_PLAYER;	// player
		ClientToServer.m_instance.CmdToServer(
			ID(),
			(int)SUB_GR_BUILDING.SUB_GR_BUILDING_TIANZHAN_USEID,
			datatyuid
			);
	}
	/// <summary>
	/// Once the challenge is sent, this sets up a bring-in of the PvP confirm view and a dismissal
	/// of the world, area user, area city and area info views.
	/// </summary>
	public void initAttackNavigationArray()
	{
		BringInBackPgk = new int[]{(int)NAVIGATION_ACTION.PVP_CHALLENGE_CONFIRM};
		DissMissBackPgk = new int[]{(int)NAVIGATION_ACTION.WORLD_CITIES_INFO,
			(int)NAVIGATION_ACTION.AREA_USER_INFO,
			(int)NAVIGATION_ACTION.AREA_CITY_INFO,
			(int)NAVIGATION_ACTION.AREA_INFO_PANEL
			};
		_BringInBack = new Dictionary<int,int[]>();
		_BringInBack.Add(0,BringInBackPgk);
		_DissMissBack = new Dictionary<int,int[]>();
		_DissMissBack.Add(0,DissMissBackPgk);
	}
	/// <summary>
	/// button.Data is the _pathActors index stored by ViewAreaUpdate. The chosen row is copied onto
	/// both the look and attack buttons. userCountry actually holds the player's city number, which
	/// is used to look up that city's CountryID.
	/// </summary>
	public void AreaSelectDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		UIButton button = (UIButton)obj;
		
		int index=(int)button.Data;
		CMD_GR_BuildingAreaInfo areaInfo = (CMD_GR_BuildingAreaInfo)_pathActors[index];
		_LookAreaBtn.Data = areaInfo;
		_AttackAreaBtn.Data = areaInfo;
		int userCountry = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		SqliteTransaction sqlt2=ClientSqllite.db.SqlConnection().BeginTransaction();
		SqliteDataReader reader2 = QueryByValue(sqlt2,"SELECT CountryID FROM DT_ThWldInf WHERE  ID= @value",userCountry);
		sqlt2.Commit();
		int country = 0;
		while(reader2.Read())
		{
			country = reader2.GetInt32(reader2.GetOrdinal("CountryID"));
		}
		// The attack button is hidden when the player's city or the viewed city is 0, 1 or 2, or
		// when the viewed city has the player's CountryID.
		if(userCountry == 1 || userCountry == 2 || userCountry==0 ||baseWorldInfo.ID == 0 || baseWorldInfo.ID == 1 || baseWorldInfo.ID == 2 || baseWorldInfo.CountryId == country)
		{
			_AttackAreaBtn.gameObject.SetActiveRecursively(false);
		}else
		{	 
			// Otherwise the button is shown for dwTime ≤ 0 with bCanBeAtk 1 and hidden for dwTime
			// > 0 with bCanBeAtk 0. Any other pair leaves it as it was.
			if(areaInfo.dwTime <= 0 && areaInfo.bCanBeAtk == 1)
			{
				_AttackAreaBtn.gameObject.SetActiveRecursively(true);
			}else if(areaInfo.dwTime > 0 && areaInfo.bCanBeAtk == 0)
			{
				_AttackAreaBtn.gameObject.SetActiveRecursively(false);
			}
		}
		BringInPkg = new int[]{(int)NAVIGATION_ACTION.AREA_USER_INFO,(int)NAVIGATION_ACTION.WORLD_CITIES_INFO};
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		ViewNavigation(NAVIGATION_MESSAGE.bringIn,_BringIn);
	}
	/// <summary>
	/// The page number is drawn as three digit textures. For example, currentPath 41 gives num 42,
	/// which loads "0", "4" and "2". Every slot is then reset, with Data -1 and controls disabled,
	/// before the players in _pathActors are placed.
	/// </summary>
	public void ViewAreaUpdate()
	{
		int num = currentPath+1;
		if(num <10 )
		{
			_pathSprites[0].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/0") as Texture2D;
			_pathSprites[1].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/0") as Texture2D;
			
			_pathSprites[2].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+num) as Texture2D;
		}else if(num < 100 && num >9)
		{
			char[] t = (num+"").ToString().ToCharArray();
			_pathSprites[0].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/0") as Texture2D;
			
			_pathSprites[1].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+t[0]) as Texture2D;
			_pathSprites[2].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+t[1]) as Texture2D;
		}else if(num >= 100 && num < 999)
		{
			char[] t = (num+"").ToString().ToCharArray();
			_pathSprites[0].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+t[0]) as Texture2D;
			
			_pathSprites[1].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+t[1]) as Texture2D;
			_pathSprites[2].renderer.material.mainTexture = Resources.Load("_View_QuYu/Num/"+t[2]) as Texture2D;
		}
		for(int i = 0;i < _AreaItems.Length;i++)
		{
			_AreaItems[i].controlIsEnabled = false;
			_AreaItems[i].Hide(true);
			_AreaNames[i].Hide(true);
			_AreaBgs[i].Hide(true);
			_AreaNames[i].Text = string.Empty;
			_AreaSprites[i].Hide(true);
			_AreaButtons[i].controlIsEnabled = false;
			_AreaButtons[i].Data =-1;
		}
		for(int i = 0;i < _pathActors.Count;i++)
		{
			CMD_GR_BuildingAreaInfo areaInfo = (CMD_GR_BuildingAreaInfo)_pathActors[i];
			int country = areaInfo.bOccid;	//所属国家类型
			Debug.Log("areaInfo.wCityPos  "+areaInfo.wCityPos);
			
			int level=(int)areaInfo.dwLevel;
			// Position maps to a slot modulo 16; for example, wCityPos 18 goes to slot 1. Two rows
			// that map to the same slot leave only the later one visible.
			int index = (areaInfo.wCityPos-1)%16;
			string levelStr = "";
			// dealState stays -1 when the level falls outside every range or the key is not in
			// Level.
			int dealState = -1;
			if(level >= 0 && level <= 10)
			{
				levelStr = ""+country+""+9;
				for(int _index = 0,Length = Level.Length;_index < Length;_index ++)
				{
					if(int.Parse(levelStr) == Level[_index])
					{
						dealState = _index;
						break;
					}
				}
			}else if(level >= 11 && level <= 39)
			{
				levelStr = ""+country+""+39;
				for(int _index = 0,Length = Level.Length;_index < Length;_index ++)
				{
					if(int.Parse(levelStr) == Level[_index])
					{
						dealState = _index;
						break;
					}
				}
			}else if(level >= 40)
			{
				levelStr = ""+country+""+40;
				for(int _index = 0,Length = Level.Length;_index < Length;_index ++)
				{
					if(int.Parse(levelStr) == Level[_index])
					{
						Debug.LogWarning(_index);
						dealState = _index;
						break;
					}
				}
			}
			Debug.Log("state "+dealState);
			_AreaItems[index].SetState(dealState);
			_AreaItems[index].controlIsEnabled = false;
			_AreaItems[index].Hide(false);
			_AreaButtons[index].controlIsEnabled = true;
			_AreaButtons[index].Data = i;
			
			
			int cbLock = areaInfo.bCanBeAtk;	//被攻击保护
			// bCanBeAtk ≤ 0 shows the slot sprite. Otherwise the sprite takes material country-1
			// and is hidden, so bOccid must be at least 1 in that case.
			if(cbLock <= 0)
			{
				_AreaSprites[index].Hide(false);
			}else
			{
				_AreaSprites[index].SetMaterial(_materials[country-1]);
				_AreaSprites[index].Hide(true);
			}
			string color = "";
			_AreaNames[index].Text = "";
			// The name colour depends on dwCount. For example, 45 falls in 31–80 and gets
			// "[#FF9933]". A count from 301 to 500 matches no branch and leaves the name without a
			// colour tag.
			if((int)areaInfo.dwCount <= 10 && (int)areaInfo.dwCount > -10)
			{
				color = "[#FFFFF]";
			}else if(areaInfo.dwCount > 10 && areaInfo.dwCount <= 30)
			{
				color = "[#00FF33]";
			}else if(areaInfo.dwCount > 30 && areaInfo.dwCount <= 80)
			{
				color = "[#FF9933]";
			}else if(areaInfo.dwCount > 80 && areaInfo.dwCount <= 150)
			{
				color = "[#FF33CC]";
			}else if(areaInfo.dwCount > 150 && areaInfo.dwCount <= 300)
			{
				color = "[#660099]";
			}else if(areaInfo.dwCount > 500 )
			{
				color = "[#FF0033]";
			}else if((int)areaInfo.dwCount <= -10 && (int)areaInfo.dwCount > -30 )
			{
				color = "[#CCCCCC]";
			}else if((int)areaInfo.dwCount < -30 )
			{
				color = "[#999999]";
			}
			_AreaNames[index].Hide(false);
			_AreaBgs[index].Hide(false);
			string userName = GameTools.CstringZero(Encoding.Unicode.GetString(areaInfo.szPlayerName));
			_AreaNames[index].Text = color+userName;
			
		}
		// Called after the area view has been drawn.
		base.closeScreenLock();
	}
	/// <summary>
	/// Gives slot pos the material for the player's own cbOccupation minus 1 and hides the sprite.
	/// cbOccupation must be at least 1.
	/// </summary>
	public void SetAttackBg(int pos)
	{
		int country = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		_AreaSprites[pos].SetMaterial(_materials[country-1]);
		_AreaSprites[pos].Hide(true);
	}
	public void ViewAreaUpdateSave()
	{
		
	}
	public void PreButtonDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		// This is a post-decrement, so the old value is compared first. From page 3 the page
		// becomes 2 and page 2 is requested. From page 0 it goes to -1, is reset to 0, and nothing
		// is sent.
		if(currentPath -- <= 0)
		{
			currentPath = 0;
			return;
		}
		cmd_gr_buildingarea = new CMD_GR_BuildingArea();
		cmd_gr_buildingarea.dwCityNumber= (uint)baseWorldInfo.ID;
		cmd_gr_buildingarea.dwCityPage= (uint)currentPath;
		// The old rows and the pending bring-in are cleared before the request, so the reply
		// starts from empty lists.
		_pathActors.Clear();
		_BringIn.Clear();
		CmdToServer((int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA);
	}
	public void NextButtonDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		
		
		cmd_gr_buildingarea = new CMD_GR_BuildingArea();
		cmd_gr_buildingarea.dwCityNumber= (uint)baseWorldInfo.ID;
		// The page wraps to 0 once it reaches 300, so requests only ask for pages 0 to 299.
		currentPath++;
		if(currentPath >=300)
		{
			currentPath = 0;
		}
		
		cmd_gr_buildingarea.dwCityPage= (uint)currentPath;
		_pathActors.Clear();
		_BringIn.Clear();
		CmdToServer((int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA);
	}
	public void lookArnaCityDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		
		
		
		// Opening a city's area always starts at page 0 and sets up the area navigation before the
		// request.
		cmd_gr_buildingarea = new CMD_GR_BuildingArea();
		currentPath = 0;
		cmd_gr_buildingarea.dwCityNumber= (uint)baseWorldInfo.ID;
		cmd_gr_buildingarea.dwCityPage= 0;
		_pathActors.Clear();
		initAreaNavigationArray();
		CmdToServer((int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA);
	}
	public void joinArnaCityDelegate(IUIObject obj)
	{
		UpdataeGameAudio((MUSIC)(int)M.GAME);
		
		
		
		joinArnaCityLogic();
	}
	/// <summary>
	/// Asks to move into the picked city at position 0. A city ID lower than the current city
	/// number shows a dialog and sends nothing; the same or a higher ID is sent. For example,
	/// current city 4 with target 3 is refused.
	/// </summary>
	public void joinArnaCityLogic()
	{
		cmd_gr_buildingmove.dwCityNumber= (uint)baseWorldInfo.ID;
		cmd_gr_buildingmove.dwCityPos = 0;
		int citynumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		if(cmd_gr_buildingmove.dwCityNumber < citynumber)
		{
			dialogue(100,"只能搬迁到比自己[等级]高,并且是同一[阵营]的城池");
			return;
		}
		CmdToServer((int)SUB_GR_BUILDING.SUB_GR_BUILDING_MOVE);		
	}
	/// <summary>
	/// Brings in the area city info view and dismisses the area info panel, area city, building and
	/// world cities info views.
	/// </summary>
	public void initAreaNavigationArray()
	{
		BringInPkg = new int[]{(int)NAVIGATION_ACTION.AREA_CITY_INFO};
		DissMissPkg = new int[]{(int)NAVIGATION_ACTION.AREA_INFO_PANEL,
			(int)NAVIGATION_ACTION.AREA_CITY,
			(int)NAVIGATION_ACTION.BUILDING,
			(int)NAVIGATION_ACTION.WORLD_CITIES_INFO
		};
		BringInBackPgk = new int[]{(int)NAVIGATION_ACTION.Primary};
		_BringIn = new Dictionary<int,int[]>();
		_BringIn.Add(0,BringInPkg);
		_DissMiss = new Dictionary<int,int[]>();
		_DissMiss.Add(0,DissMissPkg);
		_BringInBack = new Dictionary<int,int[]>();
		_BringInBack.Add(0,BringInBackPgk);
	}
	/// <summary>
	/// 	获取建筑升级需要的银币
	/// </summary>
	/// <returns>The silver count.</returns>
	/// <param name="level">Level.</param>
	/// <param name="type">Type.</param>
	public int GetBuingLevelSilver(int level,CityBuilding type)
	{
		int silver = -1;
		if(level > 40) return -1;
		switch(type)
		{
			case CityBuilding.CITY_MAINBUILDING://主城
				SqliteTransaction sqltMnsn=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerMnsn = QueryByValue(sqltMnsn,"SELECT Silvers FROM DT_MnsnInf WHERE Level = @value",level+1);
				sqltMnsn.Commit();
				while(readerMnsn.Read())
				{
					silver =readerMnsn.GetInt32(readerMnsn.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_TREASURY://国库
				SqliteTransaction sqltTrsy=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerTrsy = QueryByValue(sqltTrsy,"SELECT Silvers FROM DT_TrsyInf WHERE Level = @value",level+1);
				sqltTrsy.Commit();
				while(readerTrsy.Read())
				{
					silver =readerTrsy.GetInt32(readerTrsy.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_COLLEGE://学院
				SqliteTransaction sqltCllg=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerCllg = QueryByValue(sqltCllg,"SELECT Silvers FROM DT_CllgInf WHERE Level = @value",level+1);
				sqltCllg.Commit();
				while(readerCllg.Read())
				{
					silver =readerCllg.GetInt32(readerCllg.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_ARENA://竞技场
				SqliteTransaction sqltArn=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerArn = QueryByValue(sqltArn,"SELECT Silvers FROM DT_ArnInf WHERE Level = @value",level+1);
				sqltArn.Commit();
				while(readerArn.Read())
				{
					silver =readerArn.GetInt32(readerArn.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_SHOP://商店
				SqliteTransaction sqltStr=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerStr = QueryByValue(sqltStr,"SELECT Silvers FROM DT_StrInf WHERE Level = @value",level+1);
				sqltStr.Commit();
				while(readerStr.Read())
				{
					silver =readerStr.GetInt32(readerStr.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_MARKET://市场
				SqliteTransaction sqltMarket=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerMarket = QueryByValue(sqltMarket,"SELECT Silvers FROM DT_MarketInf WHERE Level = @value",level+1);
				sqltMarket.Commit();
				while(readerMarket.Read())
				{
					silver =readerMarket.GetInt32(readerMarket.GetOrdinal("Silvers"));
				}
				break;
			case CityBuilding.CITY_ALTAR://祭坛
				SqliteTransaction sqltAlt=ClientSqllite.db.SqlConnection().BeginTransaction();
				SqliteDataReader readerAlt = QueryByValue(sqltAlt,"SELECT Silvers FROM DT_Altinf WHERE Level = @value",level+1);
				sqltAlt.Commit();
				while(readerAlt.Read())
				{
					silver =readerAlt.GetInt32(readerAlt.GetOrdinal("Silvers"));
				}
				break;
		}
		return silver;
	}
	/// <summary>
	/// 	按参数查询配置表
	/// </summary>
	private SqliteDataReader QueryByValue(SqliteTransaction transaction,string sql,int value)
	{
		// The command joins the caller's transaction on that transaction's connection. @value is
		// bound as the decimal string of value, and the open reader is handed back for the caller
		// to read.
		SqliteCommand command = transaction.Connection.CreateCommand();
		command.Transaction = transaction;
		command.CommandText = sql;
		command.Parameters.AddWithValue("@value",value.ToString());
		return command.ExecuteReader();
	}
	/// <summary>
	/// A single shared upgrade button. Its delegate is set again to LvelUpDelegate each time a
	/// panel is built.
	/// </summary>
	public UIButton _levelUp;
	public UIButton _levelUpPrefab;
	[HideInInspector]
	public UIButton[] buttons;
	public UIPanelManager _level_mgr;
	/// <summary>
	/// Spawn positions for the action buttons. At least three are needed, because the main
	/// building, college and arena use indices 0 to 2.
	/// </summary>
	public Transform[] Slots;
	public Transform _levelUp_parent;
	public UIBtnChangePanel _Altar;
	public UIBtnChangePanel _Arena;
	public UIBtnChangePanel _Exchequer;
	public UIBtnChangePanel _Residence;
	public UIBtnChangePanel _Shop;
	public UIBtnChangePanel _Store;
	public UIBtnChangePanel _Trials;
	public ViewPrimary _view_primary;
	public UIBtnChangePanel _levelClose;
	public SpriteText _Info;
	public SpriteText _Level_Info;
	[HideInInspector]
	public int wSubCode;
	[HideInInspector]
	public int BuildingType;
	public RevenueSave _Revenue_Save;
	public GovmentSave _Govment_Save;
	public Repute _Repute;
	public ArenaSave _Arena_Save;
	public College _college;
	public FoodPriceChange _Food_PriceChange;
	public Convm _Convm;
	public SystemShop _systemShop;
	public DialogueSprite _build_Sprite;
	public DialogueSprite _Area_Sprite;
	public Gainm _Gainm;
	public LookUser _lookUser;
	public SimpleSprite _buildNameSprite;
	public Zhengzhan _Zhengzhan;
	/// <summary>
	/// Created in Start. Update ticks it, and HandleMessage and GetFSM forward to it.
	/// </summary>
	private StateMachine<BuildingLevelUp> m_pStateMachine;
	public UIPanelManager _Jian_Zao_Dui_Lie_Mgr;
	public UIStateToggleBtn _Jzdl_Toogle;
	/// <summary>
	/// Set in Awake and gives static access to the live instance.
	/// </summary>
	public static BuildingLevelUp mInstance;
	/// <summary>
	/// 每个建筑的升级是否成功
	/// </summary>
	/// <value><c>true</c> if building lv up sucess; otherwise, <c>false</c>.</value>
	public static bool mainBuildingLvUpSucess;
	/// <summary>
	/// CmdToServer clears all seven flags before an upgrade request, and createLevelUpButtons
	/// clears the flag for the building being opened. In the code shown, nothing sets any of them
	/// to true.
	/// </summary>
	public static bool treasuryBuildingLvUpSucess;
	public static bool collegeBuildingLvUpSucess;
	public static bool arenaBuildingLvUpSucess;
	public static bool shopBuildingLvUpSucess;
	public static bool marketBuilingLvUpSucess;
	public static bool altarBuildingLvUpSucess;
}
