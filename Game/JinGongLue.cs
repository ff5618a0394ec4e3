/*
 * Handles the two buttons of the view registered as UI_VIEW_JINGONGLUE. One reads the type for
 * PublicBianLiang.xiaoguankaId from the local SQLite table and starts the WarType.Single or
 * WarType.More path. The other sends that id to the server and swaps JIN_PACK for GONGLUE_PACK.
 * Each handler sets panelType, calls Navigation and then detaches both button handlers. Navigation
 * serializes the id once, calls initNavigationArray so the package dictionaries match panelType
 * and tempType, and then sends the matching command and view switch. Start builds the state
 * machine that Update ticks and HandleMessage passes telegrams to.
 */
using UnityEngine;
using System.Collections.Generic;
 using Mono.Data.Sqlite;

//进攻
public class JinGongLue : BaseGameEntity{

	//回调数据
	[HideInInspector]
	public int tempType;
	//导航数据
	[HideInInspector]
	public int panelType=0;

	//进攻
	public UIButton jingong;
	//攻略按钮
	public UIButton gonglue;
	//人数
	public SpriteText fubenInfo;
	

	private StateMachine<JinGongLue> m_pStateMachine;
	
	void Start () {
		m_pStateMachine = new StateMachine<JinGongLue>(this);
		SetID(ENTITY_ID.UI_VIEW_JINGONGLUE);
		m_pStateMachine.SetGlobalStateState(JinGongLue_Global.Instance());
		m_pStateMachine.SetCurrentState (JinGongLue_Idle.Instance ());
		EntityManager.Instance().RegisterEntity(this);
		//进攻监听
		jingong.SetValueChangedDelegate(JinGongLIstener);
		//	攻略按钮
		gonglue.SetValueChangedDelegate(GongLueLIstener);
	}
	
	// Update is called once per frame
	void Update () {
		m_pStateMachine.SMUpdate();
	}



	public StateMachine<JinGongLue> GetFSM()
	{
		return m_pStateMachine;
	}


	public override bool HandleMessage(Telegram telegram)
	{	
		return m_pStateMachine.HandleMessage(telegram);
		
	}



	/// <summary>
	///进攻按钮监听
	/// </summary>
	/// <param name="obj">Object.</param>
	public void JinGongLIstener(IUIObject obj)
	{
		panelType = PANEL_TYPE.JIN_PANEL;
		// Quotes in the id are doubled so that it stays inside the quoted literal of the query.
		SqliteDataReader data=ClientSqllite.db.ExecuteQuery("select * from DT_CstmsPssInf where ID = '"+PublicBianLiang.xiaoguankaId.ToString().Replace("'", "''")+"'");
		// Reset before reading. With no matching row the type stays 0, and with several rows the
		// last one read wins.
		tempType=0;
		while (data.Read())
		{
			tempType=data.GetInt32(data.GetOrdinal("Type"));
		}
		BuildingLevelUp.pvp_type = 2;
		// Published for other code, while Navigation and initNavigationArray branch on tempType
		// itself.
		PublicBianLiang.xiaoguankaType = tempType;
		Debug.Log( "++++++++++++++副本类型（0：单人，1：组队） : " + tempType);


		Navigation ();

		// Both handlers are removed only after Navigation, so later clicks on either button do
		// nothing until a handler is set again.
		jingong.RemoveValueChangedDelegate(JinGongLIstener);
		gonglue.RemoveValueChangedDelegate(GongLueLIstener);


	}
	/// <summary>
	///攻略按钮监听
	/// </summary>
	/// <param name="obj">Object.</param>
	public void GongLueLIstener(IUIObject obj)
	{
		panelType = PANEL_TYPE.GLL_PANEL;
		Navigation ();

		jingong.RemoveValueChangedDelegate(JinGongLIstener);
		gonglue.RemoveValueChangedDelegate(GongLueLIstener);
	}

	/// <summary>
	///导航
	/// </summary>
	public void Navigation()
	{

		// Serialized once and shared by every server command sent below.
		byte[] _xiaoId = GameTools.StructToBytes (new XiaoID{
			xiaoId =PublicBianLiang.xiaoguankaId
		});



		// Must come before the switch, because the ViewNavigation calls read the dictionaries it
		// rebuilds.
		initNavigationArray ();
		//控制ui 显示和隐藏
		switch (panelType) {
		case PANEL_TYPE.JIN_PANEL:
			// Only types 0 and 1 are handled. Any other value sends nothing and switches no view.
			switch(tempType)
			{
				//单人
			case 0:

				// The single path only sends the fight request and makes no ViewNavigation call
				// here.
				FightDebug.FightDebugs= "Send To Server Single Player";
				Zhengzhan.warType = WarType.Single;
				ClientToServer.m_instance.CmdToServer (ID(), CmdId.Eight_XiaoGuanKaWarReq_CMD,_xiaoId);
				break;
				//多人组队
			case 1:
				// Both team views receive SHOW with the id as extra data before the id goes to the
				// server and the view switch runs.
				Zhengzhan.warType = WarType.More;
				//点击副本，ordinaryNoformalTeam在界面弹出
				MessageDispatcher.Instance().DispatchMessage(0.0001f, // time delay
				                                           
				                                             ID(),        // sender ID
				                                             ENTITY_ID.UI_VIEW_ORDINARYNOFORMALTEAM,  
				                                             EZTEAM_ACTION.SHOW,      // msg
				                                            
				                                             this, 
				                                            PublicBianLiang.xiaoguankaId,
				                                             null);
				//把主界面右上角移除掉
																								
				MessageDispatcher.Instance().DispatchMessage(0.0001f, // time delay
				                                             ID(),        // sender ID
				                                             ENTITY_ID.UI_VIEW_QUICKSTARTTEAM,  
				                                             EZTEAM_ACTION.SHOW,      // msg
				                                             this, 
				                                             PublicBianLiang.xiaoguankaId,
				                                             null);
				
				
				//发送副本编号给服务器
				ClientToServer.m_instance.CmdToServer (ID(), CmdId.Twelve_TeamCBID_CMD,_xiaoId);
				
				
				
				
				
				//导航
				ViewNavigation(NAVIGATION_MESSAGE.DISAPPEAR, this._DissMiss);
				ViewNavigation(NAVIGATION_MESSAGE.APPEAR, this._BringIn);
				break;
			}

			break;
		case PANEL_TYPE.GLL_PANEL:
			// Sends the id, then hides JIN_PACK and shows GONGLUE_PACK, which reverses Gonglue's
			// back path.
			ClientToServer.m_instance.CmdToServer (ID(), CmdId.Six_XiaoGuanKaStrategyReq1_CMD,_xiaoId);
			//导航						
			ViewNavigation(NAVIGATION_MESSAGE.DISAPPEAR, this._DissMiss);
			ViewNavigation(NAVIGATION_MESSAGE.APPEAR, this._BringIn);
			break;
		
		}
	}
	/// <summary>
	///初始化数组
	/// </summary>
	public void initNavigationArray()
	{
		switch (panelType) {
		case PANEL_TYPE.JIN_PANEL:
			// Mirrors Navigation's inner switch so the dictionaries match the branch that runs.
			// The team case leaves CTIAO out of the dismissed packages, and types other than 0 or
			// 1 leave the arrays unchanged.
			switch(tempType)
			{
				//单人
			case 0:
				this.BringInPkg=new int[]{PACKAGE.FIGHTBEFOR_PACKAGE};
				this.DissMissPkg=new int[]{PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.JIN_PACK,PACKAGE.CTIAO};
				this.BringInBackPgk=new int[]{PACKAGE.FIGHTBEFOR_PACKAGE};
				this.DissMissBackPgk=new int[]{PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.JIN_PACK,PACKAGE.CTIAO};
				break;
				//多人组队
			case 1:
				this.BringInPkg=new int[]{PACKAGE.ORDI,PACKAGE.PERSUSER};
				this.DissMissPkg=new int[]{PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.JIN_PACK};
				this.BringInBackPgk=new int[]{PACKAGE.ORDI,PACKAGE.PERSUSER};
				this.DissMissBackPgk=new int[]{PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.JIN_PACK};
				break;
			}
			break;
		case PANEL_TYPE.GLL_PANEL:
			this.BringInPkg=new int[]{PACKAGE.GONGLUE_PACK};
			this.DissMissPkg=new int[]{PACKAGE.JIN_PACK};
			this.BringInBackPgk = new int[]{PACKAGE.GONGLUE_PACK};
			this.DissMissBackPgk = new int[]{PACKAGE.JIN_PACK};
			break;
		
		}
		// On each call, every dictionary is rebuilt with one entry under key 0.
		this._BringIn=new Dictionary<int, int[]>();
		this._BringIn.Add(0, BringInPkg);
		this._DissMiss=new Dictionary<int, int[]>();
		this._DissMiss.Add(0, DissMissPkg);
		this._BringInBack=new Dictionary<int, int[]>();
		this._BringInBack.Add(0, BringInBackPgk);
		this._DissMissBack=new Dictionary<int, int[]>();
		this._DissMissBack.Add(0, DissMissBackPgk);
	}





}
