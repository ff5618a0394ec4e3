/*
 * Shows the result panel of a single-player fight. Start builds the state machine, registers the
 * entity under ID 240 and blanks every label through Init. SetInfo then fills the panel from one
 * result, colouring values green for a win and grey for a loss. In a live fight it also stores a
 * won item in an empty bag slot, reading its durability from the local SQLite table, and pushes
 * HP, MP, energy and honor to the side view. The review and replay flags are cleared at the end of
 * each call.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;

// 所有单人对战的信息显示类
public class View_Single : BaseGameEntity
{
	// 对战状态机
	private StateMachine<View_Single> m_pStateMachine ;

	// 自己hp、自己mp、敌方hp、敌方mp
	public SpriteText selfHp ;
	public SpriteText selfMp ;
	public SpriteText difangHp ;
	public SpriteText difangMp ;

	// 声望、能量、物品等级、物品、荣誉
	public SpriteText shengwangBeLone ;		// "声望队列"
	public SpriteText shengwang ;			// 声望
	public SpriteText nengliang ;
	public SpriteText wupin ;

	// 物品头像
	public SimpleSprite wupinPicture ;

	// 荣誉
	public SpriteText honor ;

	// 勿动
	public SpriteText _selfHpLabel ;
	public SpriteText _selfMpLabel ;
	public SpriteText _difangHpLabel ;
	public SpriteText _difangMpLabel ;
	public SpriteText _nengliangLabel ;
	public SpriteText _wupinLabel ;
	public SpriteText _honorLabel ;

	// 自身静态引用
	public static View_Single m_instance ;

	[HideInInspector]
	public bool isWinOrLose ;

	void Awake()
	{
		// Static reference set in Awake, before any Start, so other entities can call SetInfo on
		// this view.
		m_instance = this ;
	}

	// Use this for initialization
	void Start () 
	{
		// 创建状态机
		m_pStateMachine = new StateMachine<View_Single>( this ) ;

		SetID( 240 ) ;

		// 设置全局设置
		m_pStateMachine.SetGlobalStateState( View_Single_Global.Instance() ) ;

		// 设置当前状态
		m_pStateMachine.SetCurrentState( View_Single_Idle.Instance() ) ;

		// 把自己加入管理器
		EntityManager.Instance().RegisterEntity( this ) ;

		Init() ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 调用，状态机
		m_pStateMachine.SMUpdate() ;
	}

	// 得到有限状态机
	public StateMachine<View_Single> GetFSM()
	{
		return m_pStateMachine ;
	}

	// 状态机处理虚拟方法
	public override bool HandleMessage( Telegram telegram )
	{
		// 调用状态机处理
		return m_pStateMachine.HandleMessage( telegram ) ;
	}

	// 初始化导航数据
	public void initNavigationArray()
	{
		// Each dictionary maps key 0 to one array; the two DissMiss arrays hold a single zero
		// element.
		BringInPkg = new int[2] { 68, 67 } ;
		DissMissPkg = new int[1] ;

		BringInBackPgk = new int[2] { 68, 67 } ;
		DissMissBackPgk = new int[1] ;

		_BringIn = new Dictionary<int, int[] >() ;
		_BringIn.Add( 0, BringInPkg ) ;

		_DissMiss = new Dictionary<int, int[] >() ;
		_DissMiss.Add( 0, DissMissPkg ) ;

		_BringInBack = new Dictionary<int, int[] >() ;
		_BringInBack.Add( 0, BringInBackPgk ) ;

		_DissMissBack = new Dictionary<int, int[] >() ;
		_DissMissBack.Add( 0, DissMissBackPgk ) ;
	}
	
	public void Init()
	{
		// Clears every text and the item picture, so any field that SetInfo leaves unset stays
		// blank, such as the item name when no item is won.
		isWinOrLose = false ;
		
		selfHp.Text = string.Empty ;
		selfMp.Text = string.Empty ;
		difangHp.Text = string.Empty ;
		difangMp.Text = string.Empty ;
		shengwangBeLone.Text = string.Empty ;
		shengwang.Text = string.Empty ;
		nengliang.Text = string.Empty ;
		wupin.Text = string.Empty ;
		wupinPicture.renderer.material.mainTexture = null ;
		honor.Text = string.Empty ;
		
		_selfHpLabel.Text = string.Empty ;
		_selfMpLabel.Text = string.Empty ;
		_difangHpLabel.Text = string.Empty ;
		_difangMpLabel.Text = string.Empty ;
		_nengliangLabel.Text = string.Empty ;
		_wupinLabel.Text = string.Empty ;
		_honorLabel.Text = string.Empty ;
	}
	
	public void SetInfo( byte _winner, uint _selftHp, uint _selfMp, uint _difangHp, uint _difangMp, uint _shengwang, 
		uint _nengliang, uint _wupin, byte pos, uint _honor )
	{
		// Starts from a blank panel, then treats any nonzero _winner as a win.
		Init() ;
		// 判断输赢
		if( _winner == 0 )
		{
			isWinOrLose = false ;
		}
		else
		{
			isWinOrLose = true ;
		}

		if( isWinOrLose )
		{
			selfHp.Text = "[#9bdc00]" + _selftHp + "[#]" ;
			selfMp.Text = "[#9bdc00]" + _selfMp + "[#]" ;
			difangHp.Text = "[#9bdc00]" + _difangHp + "[#]" ;
			difangMp.Text = "[#9bdc00]" + _difangMp + "[#]" ;

			_selfHpLabel.Text = "[#ffcf00]自身消耗 HP :[#]" ;
			_selfMpLabel.Text = "[#ffcf00]自身消耗 MP :[#]" ;
			_difangHpLabel.Text = "[#ffcf00]敌方消耗 HP :[#]" ;
			_difangMpLabel.Text = "[#ffcf00]敌方消耗 MP :[#]" ;
			shengwangBeLone.Text = "[#ffcf00]获得声望 :[#]" ;
			_nengliangLabel.Text = "[#ffcf00]获得能量 :[#]" ;
			_wupinLabel.Text = "[#ffcf00]获得物品 :[#]" ;
			_honorLabel.Text = "[#ffcf00]获得荣誉 :[#]" ;
		}
		else
		{
			selfHp.Text = "[#c3c3c3]" + _selftHp + "[#]" ;
			selfMp.Text = "[#c3c3c3]" + _selfMp + "[#]" ;
			difangHp.Text = "[#c3c3c3]" + _difangHp + "[#]" ;
			difangMp.Text = "[#c3c3c3]" + _difangMp + "[#]" ;
			
			_selfHpLabel.Text = "[#e1be83]自身消耗 HP :[#]" ;
			_selfMpLabel.Text = "[#e1be83]自身消耗 MP :[#]" ;
			_difangHpLabel.Text = "[#e1be83]敌方消耗 HP :[#]" ;
			_difangMpLabel.Text = "[#e1be83]敌方消耗 MP :[#]" ;
			shengwangBeLone.Text = "[#e1be83]获得声望 :[#]" ;
			_nengliangLabel.Text = "[#e1be83]获得能量 :[#]" ;
			_wupinLabel.Text = "[#e1be83]获得物品 :[#]" ;
			_honorLabel.Text = "[#e1be83]获得荣誉 :[#]" ;
		}

		// The reputation value packs two parts: division by 100 gives the amount and the remainder
		// picks the label. For example, 1502 shows 15 with the label for case 2.
		int shengwang = 0 ;
		shengwang = ( int )_shengwang ;
		if( shengwang != 0 )
		{
			int temp = 0 ;
			temp = shengwang % 100 ;

			string _ren = string.Empty ;
			switch( temp )
			{
			case 0 :
				_ren = "魏国" ;
				break ;
			case 1 :
				_ren = "蜀国" ;
				break ;
			case 2 :
				_ren = "吴国" ;
				break ;
			case 3 : 
				_ren = "皇族护卫" ;
				break ;
			case 4 :
				_ren = "西域" ;
				break ;
			case 5 :
				_ren = "仙道酬勤" ;
				break ;
			case 6 :
				_ren = "隐蔽居士" ;
				break ;
			// Remainders above 6 leave _ren empty, so the parentheses show nothing.
			default :
				break ;
			}

			if( isWinOrLose )
			{
				this.shengwang.Text = "[#9bdc00]" + _shengwang / 100 + "[#ffcf00](" + _ren + ")[#]" ;
			}
			else
			{
				this.shengwang.Text = "[#c3c3c3]" + _shengwang / 100 + "[#e1be83](" + _ren + ")[#]" ;
			}

			Debug.Log( "&&&&&&&&&&&&&&&&&&&&&" ) ;
		}
		else
		{
			if( isWinOrLose )
			{
				// With zero reputation no label is added, and 0 / 100 prints 0.
				this.shengwang.Text = "[#9bdc00]" + _shengwang / 100 + "[#]" ;
			}
			else
			{
				this.shengwang.Text = "[#c3c3c3]" + _shengwang / 100 + "[#]" ;
			}

			Debug.Log( "***********************************" ) ;
		}

		Debug.Log( "^^^^^^^^^^^^^^^^^^^^_shengwang ; " + _shengwang ) ;

		if( isWinOrLose )
		{
			this.nengliang.Text = "[#9bdc00]" + _nengliang + "[#]" ;
			this.honor.Text = "[#9bdc00]" + _honor + "[#]" ;
		}
		else
		{
			this.nengliang.Text = "[#c3c3c3]" + _nengliang + "[#]" ;
			this.honor.Text = "[#c3c3c3]" + _honor + "[#]" ;
		}

		Debug.Log( "获得荣誉 : " + _honor ) ;

		// 读表，确定物品信息
		Debug.Log( "获得物品位置  :" + pos ) ;
		Debug.Log( "获得物品ID   :" + _wupin ) ;

		// 如果不是查看战报或游戏重放
		if( !FightFactoryMgr.IsLookFightInfo && !FightFactoryMgr.IsFightRePlay )
		{
			// 获得物品
			// 如果获得物品位置不为0
			if( pos != 0 )
			{
				// A nonzero pos is a bag index; the slot is filled only if its dwItemId is 0, so
				// an occupied slot keeps its item.
				Debug.Log( "@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ " + pos ) ;

				// 在客服端包里存储位置
				if( GameDatas.tServerUserData.c_gr_iteminf[ pos ].dwItemId == 0 )
				{
					GameDatas.tServerUserData.c_gr_iteminf[ pos ].byteBagPos = pos ;
					GameDatas.tServerUserData.c_gr_iteminf[ pos ].dwItemId = _wupin ;
					
					// Slots 7 to 106 inclusive get dwStandSecond 172800; every other slot gets 0.
					if( pos > 6 && pos <= 106 )
					{
						GameDatas.tServerUserData.c_gr_iteminf[ pos ].dwStandSecond = 172800 ;
					}
					else
					{
						GameDatas.tServerUserData.c_gr_iteminf[ pos ].dwStandSecond = 0 ;
					}

					SqliteDataReader _sqliteDataReader = ClientSqllite.db.ExecuteQuery( "SELECT  Durability " +
						"FROM DT_EqpmntInf " +
						"WHERE ID='" + _wupin + "'" ) ;
					// If several rows match, the last row's durability is kept; if none match,
					// wDurability keeps its previous value.
					while( _sqliteDataReader.Read() )
					{
						GameDatas.tServerUserData.c_gr_iteminf[ pos ].wDurability = ( ushort )_sqliteDataReader.GetInt32( _sqliteDataReader.GetOrdinal( "Durability" ) ) ;        
					}
				}
			}

			// 更新右侧对应HP、MP、能量、荣誉
			this.UpdataViewUser( new int[3] { 6, 1, 1 } ) ;
			// These calls run only outside review and replay, so viewing an old result leaves the
			// side view unchanged.
			this.UpdataViewUser( new int[3] { 1, 1, ( int )_selftHp } ) ;
			this.UpdataViewUser( new int[3] { 4, 1, ( int )_selfMp } ) ;
			this.UpdataViewUser( new int[3] { 0, 0, ( int )_nengliang } ) ;
			this.UpdataViewUser( new int[3] { 3, 0, ( int )_honor } ) ;
		}

		// 更新物品名称
		if( _wupin != 0 )
		{
			// The name is looked up even in review or replay; if no row matches, _wupinName stays
			// null and the label shows only the colour tags.
			SqliteDataReader _sqliteDataReader = ClientSqllite.db.ExecuteQuery( "select * from DT_EqpmntInf where ID = '" + _wupin + "'" ) ;
			string _wupinName = null ;
			while( _sqliteDataReader.Read() )
			{
				_wupinName = _sqliteDataReader.GetString( _sqliteDataReader.GetOrdinal( "Name" ) ) ;
			}

			if( isWinOrLose )
			{
				this.wupin.Text = "[#9bdc00]" + _wupinName + "[#]" ;
			}
			else
			{
				this.wupin.Text = "[#c3c3c3]" + _wupinName + "[#]" ;
			}

			Debug.Log( "获得物品 : " + _wupinName ) ;
		}

		// Both flags are reset after each call, so the next result counts as a live fight unless a
		// caller sets them again first.
		FightFactoryMgr.IsLookFightInfo = false ;
		FightFactoryMgr.IsFightRePlay = false ;
	}

}
