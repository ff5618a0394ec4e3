/*
 * Drives normal and forced revenue collection through a state machine. The normal button switches
 * straight to the send state with the normal subcommand. The force button first prices the request
 * and fills a confirm dialog, then shows it through navigation. The dialog's confirm button reads
 * the Data value stored on it: -1 runs the back navigation, and any other value sends the forced
 * subcommand. CmdToServer clears both static result flags, then dispatches a package that has no
 * payload.
 */
using System.Collections.Generic;
using UnityEngine;

public class Revenue : BaseGameEntity
{
	/// <summary>
	/// These flags are static, so every instance shares them. CmdToServer resets both to false on
	/// each request, and nothing in this class sets them to true.
	/// </summary>
	public static bool IsZhengShuiSucess = false;
	public static bool IsQiangZhengSucess = false;
	
	public UIButton RevenueNormal;
	public UIButton RevenueForce;
	public UIButton _ShowDiaEnterButton;
	public SpriteText _ShowDiaText;	
	
	[HideInInspector]
	public int	_Normal_Count;
	[HideInInspector]
	public int	_Forece_Count;
	[HideInInspector]
	public int	_Normal_Max_Count;
	[HideInInspector]
	public int 	_Normal_Cd;
	/// <summary>
	/// Recomputed on each force click. It is kept only for the dialog text.
	/// </summary>
	public int costGolds;

	[HideInInspector]
	public int wSubCode = 0;						
	
	private StateMachine<Revenue> m_pStateMachine;	
	private void Start()
	{
		m_pStateMachine =new StateMachine<Revenue>(this);
		
		SetID((int)CMD_MAIN.MAIN_MESSAGE_REVENUE);	
		
		m_pStateMachine.SetGlobalStateState(Revenue_Global.Instance());
		m_pStateMachine.SetCurrentState(Revenue_Idle.Instance());

		EntityManager.Instance().RegisterEntity(this);
		
		initDelegate();
	
	}
	void Update()
	{	
		m_pStateMachine.SMUpdate();	
	}
	private void initDelegate()
	{
		RevenueNormal.SetValueChangedDelegate(NormalDelegate);
		RevenueForce.SetValueChangedDelegate(ForceDelegate);		
	}
	
	/// <summary>
	/// Replaces _BringIn with one entry, keyed 0, that lists page 55. ForceDelegate passes it to
	/// ViewNavigation.
	/// </summary>
	public void initNavigationArray()
	{
		BringInPkg		= new int[]{55};

		this._BringIn	= new Dictionary<int , int[]>();
				
		this._BringIn.Add(0	,BringInPkg);		
	}	
	public void initBackNaviGationArray()
	{
		// Both dictionaries are rebuilt here. The back message goes out before the coming message,
		// so pages 55, 14, 13, 11 and 4 are dismissed before page 88 is brought in.
		BringInPkg	= new int[]{88};

		DissMissPkg = new int[]{55,14,13,11,4};
		
		this._BringIn	= new Dictionary<int , int[]>();
				
		this._BringIn.Add(0	,BringInPkg);			
		
		this._DissMiss= new Dictionary<int , int[]>();
		
		this._DissMiss.Add(0,DissMissPkg);		

		ViewNavigation(NAVIGATION_MESSAGE.MESSAGE_BACK,_DissMiss);
		
		ViewNavigation(NAVIGATION_MESSAGE.MESSAGE_COMING,_BringIn);		
	}
	
	private void ShowDialgueEnterDelegate(IUIObject obj)
	{
		this.UpdataeGameAudio(MUSIC.MUSIC_UP);
		
		UIButton item = (UIButton) obj;
		
		// Data is unboxed as an int. This relies on ForceDelegate having stored -1 or 0 on the
		// button before the dialog could be confirmed.
		int execType = (int) item.Data;
		
		if (-1 == execType)
		{
			this.initBackNaviGationArray();
		}
		else
		{
			wSubCode = (int)DIRECT_CMD.SUB_REVENUE_UP_FORCE;	
					
			GetFSM().ChangeState(Revenue_Send.Instance());	
		}		
	}
	
	protected void NormalDelegate(IUIObject obj)
	{
		this.UpdataeGameAudio(MUSIC.MUSIC_UP);
		
		wSubCode = (int)DIRECT_CMD.SUB_REVENUE_UP_NORMAL;	
					
		GetFSM().ChangeState(Revenue_Send.Instance());
	}
	
	protected void ForceDelegate(IUIObject obj)
	{
		this.UpdataeGameAudio(MUSIC.MUSIC_UP);
		
		// The confirm handler is attached on every force click, not in initDelegate.
		_ShowDiaEnterButton.SetValueChangedDelegate(ShowDialgueEnterDelegate);
		
		int PayCount = (int) GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt;
		
		costGolds = 0;

		// The price grows with the number of forced collections already made. For example, with 2
		// done and getNum(9) returning 50, the cost is (2 + 1) * 50 = 150.
		costGolds = (PayCount + 1) * CleanCd.getNum(9);
		
		int Goods = (int) GameDatas.tServerUserData.c_gr_l.dwGolds;
		
		// The request goes ahead when the player has exactly the cost, since only a strictly
		// smaller balance takes the -1 path.
		if (Goods < costGolds)
		{
			_ShowDiaEnterButton.Data = -1;
			_ShowDiaText.Text = "[#9a5624]金币不足是否充值" ; 		
		}
		else
		{		
			_ShowDiaEnterButton.Data = 0;
			
			_ShowDiaText.Text = "[#9a5624]本次强征需要花费" + costGolds.ToString() + "金币" ; 		
		}
		
		// The dialog text and the Data value are both set before the dialog page is brought in.
		this.initNavigationArray();

		ViewNavigation(NAVIGATION_MESSAGE.MESSAGE_COMING,_BringIn);
	}	
	
	public StateMachine<Revenue> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);			
	}
	
	//发送数据
	public void CmdToServer(int m_wSubCode)
	{
		IsZhengShuiSucess	= false;
		IsQiangZhengSucess	= false;

		byte[] vSendBuffer = new byte[0];
		
		SystemPackage vPackage;
		vPackage = new SystemPackage();

		vPackage.state = GameDatas.sGameState;
		
		vPackage.wMainCmdID = (ushort)ID();
		vPackage.wSubCmdID = (ushort)m_wSubCode;
		vPackage.wDataSize = (ushort)vSendBuffer.Length;
		vPackage.dataObj = vSendBuffer;	
		
		MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)MESSAGE_NEWWORK.MSG_S_CS_SHIP_TO_NETWORK, 2000,this,vPackage,null);		
	}	
}
