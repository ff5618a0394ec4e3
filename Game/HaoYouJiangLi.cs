/*
 * Friend-reward claim panel registered as entity 249. Start builds its state machine with
 * HaoYouJiangLi_Global as the global state, registers the entity and wires the claim and close
 * buttons. A claim click sends command 30 to the server through Navigation. The reply is handled
 * in HaoYouJiangLi_Global, which shows the user ID and enables or disables the claim button again.
 * Update drives the machine each frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
public class HaoYouJiangLi : BaseGameEntity {
	StateMachine<HaoYouJiangLi> mStateMachine;
	[HideInInspector]
	public int panelType;
	
	public SpriteText idText;
	
	public UIButton lingquBtn;
	public SimpleSprite lingquSprite;
	public Texture2D weilingquSprite;
	public Texture2D yilingquSprite;
	
	public UIButton closeBtn;
	
	
	public Regex GameRegex = new Regex("^[0-9]{1,9}$");
	

	// Use this for initialization
	void Start () {
		//状态机创建
		mStateMachine = new StateMachine<HaoYouJiangLi>(this);
		//设置当前ID
		SetID(249);
		
		//设置全局状态机
		mStateMachine.SetGlobalStateState(HaoYouJiangLi_Global.Instance());
		//设置当前状态机
		mStateMachine.SetCurrentState(HaoYouJiangLi_Idle.Instance());
		//将自己注册到实体管理器中
		EntityManager.Instance().RegisterEntity(this);		
		
		//===========事件派发==================
		lingquBtn.SetValueChangedDelegate(LingQuDel);
		// The panel starts on the unclaimed texture until a server reply sets the real claim
		// state.
		lingquSprite.renderer.material.mainTexture = weilingquSprite;
		
		
		closeBtn.SetValueChangedDelegate(CloseDel);
		
	}
	
	// Update is called once per frame
	void Update () {
		mStateMachine.SMUpdate();
	}
	//在控件初始化中已经将FSM加入管理器EntityManager中，
	//若想在其外使用FSM，则调用此函数
	public StateMachine<HaoYouJiangLi> GetFSM()
	{
		return mStateMachine;
	}

	//收发AI信息
	public override bool HandleMessage( Telegram telegram )
	{
		return mStateMachine.HandleMessage( telegram );
	}
	
	public void LingQuDel(IUIObject obj){
		// Detaching the handler blocks repeated claims while a request is pending.
		// HaoYouJiangLi_Global attaches it again when a reply allows another claim.
		lingquBtn.RemoveValueChangedDelegate(LingQuDel);
		panelType = 48;
		Navigation();
	}
		
	private void CloseDel( IUIObject obj)
	{
		HuoDongFrame.instance.TakeOut();
	}
		
	[HideInInspector]
	public void Navigation()
	{
		initNavigationArray();
		switch( panelType )
		{
			case 48:
			{
				//服务器端
				ClientToServer.m_instance.CmdToServer( ID() , 30 );
				break;
			}
		}
	}

	//计算出导航字典数组 calculateNavigationArray
	#region ...
	public void initNavigationArray()
	{
		// For panelType 48 every package array has one element holding 0 (new int[1]). For any
		// other value the fields keep whatever they already held, and the dictionaries below wrap
		// those values under key 0.
		switch( panelType )
		{
			case 48:
			{
			
				//切入包裹数组      -- BringInPkg
				BringInPkg = new int[1];

				//切出包裹数组      -- DissMissPkg
				DissMissPkg = new int[1];
				
				//切后台包裹数组      -- BringInBackPgk
				BringInBackPgk = new int[1];

				//切到后台包裹数组      -- DissMissBackPgk
				DissMissBackPgk = new int[1];
				
				break;
				
			}
		}
		
		//切入正常包裹导航字典
		_BringIn = new Dictionary<int,int[]>();
		//切入对象压入导航字典，从0开始
		_BringIn.Add(0 , BringInPkg); 
			
		//切出正常包裹导航字典
		_DissMiss = new Dictionary<int,int[]>();
		//切出对象压入导航字典。最上层是0
		_DissMiss.Add(0 , DissMissPkg); 
		
		//切入后台包裹导航字典
		_BringInBack = new Dictionary<int,int[]>();
		//切入对象压入导航字典。最上层是0
		_BringInBack.Add(0 , BringInBackPgk); 
		
		//切出后台包裹导航字典
		_DissMissBack = new Dictionary<int,int[]>();
		//切出对象压入导航字典。最上层是0
		_DissMissBack.Add(0 , DissMissBackPgk); 		
			

	}
	#endregion
	
}
