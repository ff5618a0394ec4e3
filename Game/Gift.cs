/*
 * Drives the online-time gift icon: a per-second countdown read from the DT_GftInf table, a
 * pulsing icon when a gift can be taken, and the request sent when it is taken. Start loads each
 * row's OnlineTime in minutes into timeList, which is indexed by the player's token count, and
 * picks either a starting countdown or the ready state. invokeGiftTime counts down and, at zero,
 * calls OpenGiftState to show the icon. OnApplicationPause subtracts time spent in the background
 * from the countdown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class Gift : BaseGameEntity
{
	
	public SpriteText _timeText;

	public ArrayList timeList;      //保存数据库中在线时间列表
	
	public int GiftCount;         //保存数据库中礼品个数
	
	public SimpleSprite _GiftState;         //标志

	//状态机
	private StateMachine<Gift> m_pStateMachine;

	private CMD_GR_RequestGift cmd_gr_requestfigt;
	
	public GiftStateLogic _gift_logic;
	
	public UIButton _GiftButton;
	
	public UIButton _GetResultBtn;
	
	public float giftTime;       //倒计时
	
	public Color _btnColor;     //原本按钮颜色
	
	public Color _textColor;    //原本文字颜色
	
	public SpriteText _GiftInfo;
	
	public SpriteText _GiftNumber;
	
	private DateTime pauseTime = new DateTime();

    private DateTime resumeTime = new DateTime();

	
	void Start () {

		_btnColor = _GiftButton.color;

		_textColor = _timeText.color;

		_timeText.Text = "[#ff0000]00:00:00";

		GiftCount = GameDatas.tServerUserData.c_gr_l.cbTokenCount;

		timeList = new ArrayList();

		//初始化状态机
		m_pStateMachine = new StateMachine<Gift>(this);

		SetID( (int)EntityType.ENTITY_GIFT);

		//设置全局状态	
		m_pStateMachine.SetGlobalStateState( Gift_Global.Instance());

		//设置当前状态
		m_pStateMachine.SetCurrentState( Gift_Idle.Instance());

		//注册对象
		EntityManager.Instance().RegisterEntity(this);

		//数据库查询
		SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_GftInf");

		// One entry per row, in the order the reader returns them; the token count later indexes
		// this list.
		while(reader.Read()) 
		{

			int _time = reader.GetInt32(reader.GetOrdinal("OnlineTime"));

			timeList.Add( _time );
		}

		// Once the token count reaches the number of rows there is no further tier, so the timer
		// text is cleared and no countdown runs.
		if( GameDatas.tServerUserData.c_gr_l.cbTokenCount >= timeList.Count ) 
		{
			_timeText.Text = string.Empty;
			
			OpenGiftState(false);

		} else 
		{
			// OpenGiftState starts the countdown with a full tier length; the lines below
			// overwrite giftTime or cancel that timer.
			OpenGiftState(false); 
			
			int u = (int)timeList[ GameDatas.tServerUserData.c_gr_l.cbTokenCount ] * 60;

		    int tm = (int)GameDatas.tServerUserData.c_gr_l.tLastTakeTime;

		    // Remaining seconds are the tier minutes times 60 minus tLastTakeTime; for example, an
		    // entry of 5 with tLastTakeTime 120 gives 300 - 120 = 180.
		    giftTime = (int)timeList[ GameDatas.tServerUserData.c_gr_l.cbTokenCount ] * 60 - GameDatas.tServerUserData.c_gr_l.tLastTakeTime;

			Debug.Log( tm + "  *****************************************************v " + u );
				
			if( tm >= u && GiftCount > 0 )  //已达到领取奖品的条件 且可领取礼品个数>0;
			{
				giftTime = 0;
				
				// Stops the countdown that OpenGiftState just started, since the gift is already
				// due.
				CancelInvoke("invokeGiftTime");

				CancelInvoke("StateAnim");

				_gift_logic.IsRender = true;
					
				_GiftState.gameObject.active = true;  

				InvokeRepeating("StateAnim",0f,1.0f);								
			
			} else 
			{
				// Here giftTime <= 0 means tm >= u while GiftCount is not above zero.
				if( giftTime <= 0 ) 
				{
					giftTime = 60;        //若还未领取前服务器关闭的 重置倒计时为60秒

					CancelInvoke("invokeGiftTime");
				
					InvokeRepeating("invokeGiftTime",0f,1.0f);
				} else 
				{
					CancelInvoke("invokeGiftTime");
					
					InvokeRepeating("invokeGiftTime",0f,1.0f);
				}
			}
		} 
		
		iniDelegate();
	}
	
	/// <summary>
	/// Greys the button and timer text and returns true when the main-city level is under 10, or
	/// when it is 10 or more with at least 5 tokens. Otherwise it restores the colours saved in
	/// Start and returns false; level 12 with 3 tokens gives false.
	/// </summary>
	public bool HideGift() 
	{
		int _level = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
		
		//1.当礼品个数>=5个且 主城等级>=10；gift图标一直显示灰色;
		//2.当主城等级<10级时，gift图标一直显示灰色；
		
		if( GameDatas.tServerUserData.c_gr_l.cbTokenCount >= 5 && _level >= 10 ) 
		{
			_GiftButton.SetColor( Color.gray);

			_timeText.SetColor( Color.gray );
			
			return true;
			
		} else if( _level < 10 ) 
		{
			_GiftButton.SetColor( Color.gray );

			_timeText.SetColor( Color.gray );
			
			return true;		

		} else 
		{
			_GiftButton.SetColor( _btnColor );

			_timeText.SetColor( _textColor );	

			return false;			
		}
	}
	
	/// <summary>
	/// Runs once a second through InvokeRepeating. In the last five seconds the text turns red and
	/// animates, and at zero it calls OpenGiftState(true) and then cancels invokeGiftTime.
	/// </summary>
	public void invokeGiftTime() 
	{
	
		giftTime --;

		string _color = "[#fff600]";

		if( giftTime <= 5 ) 
		{	
			GameTools.DoAnimation(  _timeText.gameObject,1,0 );

			_color = "[#ff0000]";
		}

		_timeText.Text = _color + TimeTest.SecondsTime( (int)giftTime );
		
		if( giftTime <= 0 ) 
		{
			OpenGiftState( true );

			CancelInvoke("invokeGiftTime");	
		}

	}
	
	
	public void iniDelegate() 
	{
	
		_GiftButton.SetValueChangedDelegate( new EZValueChangedDelegate(GiftButtonDelegate) );
		
		_GetResultBtn.SetValueChangedDelegate( new EZValueChangedDelegate(GetResultDelegate) );
	}
	
	public void GetResultDelegate( IUIObject obj ) 
	{
		UpdataeGameAudio( MUSIC.MUS_CLOSE );

		CmdToServer( (int)GIFT_CMD.MDM_USER_SUB_TAKEGIFT );
		
	}
	
	/// <summary>
	/// Acts only while the gift icon is active. It fills the navigation fields before showing the
	/// take-gift tip, so ViewNavigation receives _BringIn.
	/// </summary>
	public void GiftButtonDelegate( IUIObject obj ) 
	{
		if( _GiftState.gameObject.active == true ) 
		{
			UpdataeGameAudio( MUSIC.MUS_CLOSE );

			initNavigationArray();

			//显示提示框
			UpdataViewItem( NAVIGATION_MESSAGE.NAVIGATION_6, new int[]{  (int)UIMessage.UL_TAKE_GIFT_TIP  } );
			
			ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_0, _BringIn);	
		} 
	}
	
	public void invokeTime() 
	{
		Debug.Log( "giftTime " + giftTime-- );
		
		if( giftTime <= 0 ) 
		{	
			CancelInvoke( "invokeTime" );	
		}
	}
	
	/// <summary>
	/// IsRender sets both the logic flag and the icon's visibility. The pulse is cancelled every
	/// time and restarted only when IsRender is true, so passing false stops any pulse.
	/// </summary>
	public void OpenGiftState( bool IsRender ) 
	{
		//当礼品个数达到上限时不计时
		if( GameDatas.tServerUserData.c_gr_l.cbTokenCount >= timeList.Count ) 
		{
			_timeText.Text = string.Empty;
			
			CancelInvoke("invokeGiftTime");
			
			_GiftState.gameObject.active = false;	
			
		} else 
		{
			giftTime = (int)timeList[GiftCount] * 60;
			
			CancelInvoke( "invokeGiftTime" );	
			
			InvokeRepeating( "invokeGiftTime", 0f, 1.0f	);
			
			_gift_logic.IsRender = IsRender;
			
			_GiftState.gameObject.active = IsRender;
			
			CancelInvoke( "StateAnim" );
			
			if( IsRender ) 
			{
			     InvokeRepeating( "StateAnim", 0f, 1.0f );	
					
			}
		}

			
	}
	
	
	public void StateAnim() 
	{
		AnimateScale.Do( _GiftState.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.5f,0.5f,0.5f), new Vector3(0.9f,0.9f,0.9f), EZAnimation.elasticOut, 1f, 1f/1000, null, doAnim );
	}
	
	//下面是闪动特效
	public void ViewUpdateGift() 
	{
		//礼品
		SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_GftInf WHERE Level = '"+( GiftCount + 1 ) +"'");
		
		int _type = 0;
		
		int _count = 0;
		
		// Reads the row whose Level is GiftCount + 1. With several rows the last one wins, and
		// with none _type and _count stay 0.
		while(reader.Read()) 
		{
			_type = reader.GetInt32(reader.GetOrdinal("ResourceType"));
			
			_count = reader.GetInt32(reader.GetOrdinal("ResourceCount"));
		}
		
		string _name = string.Empty;
		switch( _type ) 
		{
		
			case 0:
			_name = "[#9a5624]银币";
			break;
		
			case 1:
			_name = "[#9a5624]粮草";
			break;
		
			case 2:
			_name = "[#9a5624]魔法";
			break;
		
			case 3:
			_name = "[#9a5624]能量";
			break;
		
			case 4:
			_name = "[#9a5624]精力";
			break;
		
			case 5:
			_name = "[#9a5624]荣誉";
			break;
		
			case 6:
			_name =  "[#9a5624]经验";
			break;
		
			case 7:
			_name = "[#9a5624]金币";
			break;
		}
		
		_GiftInfo.Text = string.Empty;
		
		_GiftInfo.Text = "[#ffffff]" + _name;  
		
		_GiftNumber.Text = "+" + _count;
		
		CancelInvoke( "invokeAnim" );
		
		InvokeRepeating( "invokeAnim", 0f,2.0f );
	}
	
	public void invokeAnim() 
	{
		AnimateScale.Do( _GiftNumber.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.5f,0.5f,0.5f), new Vector3(1f,1f,1f), EZAnimation.elasticOut, 2f, 1f/1000, null, doAnim );
	}
	
	private void doAnim( EZAnimation anim ) 
	{
		anim.Stop();	
	}
	
	void Update () {
		
		m_pStateMachine.SMUpdate();
		
	}
	
	public StateMachine<Gift> GetFSM() 
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram) 
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	/// <summary>
	/// The payload holds only the user ID. The entity ID becomes the main command and the caller's
	/// sub-code the sub command, dispatched with no delay to the client network entity.
	/// </summary>
	public void CmdToServer(int m_wSubCode) 
	{
		CMD_GR_RequestGift cmd_gr_requestfigt = new CMD_GR_RequestGift();

		cmd_gr_requestfigt.dwUserId = GameDatas.tServerUserData.c_gr_l.dwUserID;

		byte[] _buffer = GameTools.StructToBytes( cmd_gr_requestfigt );

		SystemPackage _package = new SystemPackage();

		_package.state = GameDatas.sGameState;

		_package.wMainCmdID = (ushort)this.ID();

		_package.wSubCmdID = (ushort)m_wSubCode;

		_package.wDataSize = (ushort)_buffer.Length;

		_package.dataObj = _buffer;

		MessageDispatcher.Instance().DispatchMessage( 0f, this.ID(), (int)EntityType.ENTITY_CLIENT_NETWORK, (int)TelegramMessage.SYSTEM_SENDMESSAGE, this, _package, null );
	}
	
	public void initNavigationArray() 
	{
		BringInPkg = new int[]{ (int)UIMessage.UL_TAKE_GIFT_TIP };
		
		_BringIn = new Dictionary<int, int[]>() { 
			{0,BringInPkg},
		};
	}
	
	/// <summary>
	/// Corrects the countdown for time spent in the background: giftTime 100 and 30.4 seconds away
	/// round to 30, leaving 70, and the result is clamped at 0. pauseTime starts as
	/// DateTime.MinValue, so a resume with no recorded pause changes nothing.
	/// </summary>
	private void OnApplicationPause( bool puase ) 
	{
		if( puase ) 
		{  //切入后台
				
		    pauseTime = DateTime.Now; 
				
		} else if( pauseTime != DateTime.MinValue ) 
		{   //返回游戏
				
			resumeTime = DateTime.Now; 
				
		    TimeSpan differTime = resumeTime - pauseTime;
				
		    giftTime = giftTime - Mathf.RoundToInt( (float)differTime.TotalSeconds );
				
		    if( giftTime <= 0 ) 
			{		
			    giftTime = 0;
			}		
		}
	}
}
