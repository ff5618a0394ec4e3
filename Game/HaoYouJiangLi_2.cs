/*
 * Friend-ID entry panel registered as entity 251. The confirm button validates the typed ID and
 * sends command 29 with it to the server. HaoYouJiangLi_2_Global then shows the gift text and the
 * server's result code. Navigation also prepares the package lists that the success path later
 * uses to dismiss and bring in panels, so it must run before the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
public class HaoYouJiangLi_2 : BaseGameEntity {
	StateMachine<HaoYouJiangLi_2> mStateMachine;
	[HideInInspector]
	public int panelType;
	
	public SpriteText inputText;
	public SpriteText infoText;
	

	public UIButton quedingBtn;
	
	public Regex GameRegex = new Regex("^[0-9]{1,14}$");
	
	
	// Use this for initialization
	void Start () {
		//状态机创建
		mStateMachine = new StateMachine<HaoYouJiangLi_2>(this);
		//设置当前ID
		SetID(251);
		
		//设置全局状态机
		mStateMachine.SetGlobalStateState(HaoYouJiangLi_2_Global.Instance());
		//设置当前状态机
		mStateMachine.SetCurrentState(HaoYouJiangLi_2_Idle.Instance());
		//将自己注册到实体管理器中
		EntityManager.Instance().RegisterEntity(this);		
		quedingBtn.SetValueChangedDelegate(QueDingDel);
		// Both text fields start empty, so pressing confirm without typing fails the ID check.
		inputText.Text = string.Empty;
		
		infoText.Text = string.Empty;
		
	}
	private void QueDingDel( IUIObject obj){
		panelType = 49;
		Navigation();
	}
	
	// Update is called once per frame
	void Update () {
		mStateMachine.SMUpdate();
	}
	//在控件初始化中已经将FSM加入管理器EntityManager中，
	//若想在其外使用FSM，则调用此函数
	public StateMachine<HaoYouJiangLi_2> GetFSM()
	{
		return mStateMachine;
	}

	//收发AI信息
	public override bool HandleMessage( Telegram telegram )
	{
		return mStateMachine.HandleMessage( telegram );
	}
	
	[HideInInspector]
	public void Navigation()
	{
		// Built before the request is sent, so the dictionaries that HaoYouJiangLi_2_Global reads
		// on result code 0 are ready when the reply comes.
		initNavigationArray();
		switch( panelType )
		{
			case 49:
			{
				int _id;
				// Both checks must pass: the regex allows only 1 to 14 digits, and TryParse must
				// fit the value into an int. For example, 12345 is sent, while abc, an empty field
				// or 99999999999 (11 digits, beyond the int range) all show the format message.
				if( !GameRegex.IsMatch(inputText.Text) || !int.TryParse(inputText.Text, out _id) )
				{
					dialogue(0 , "输入的ID格式不正确");
				}
				else
				{
					Debug.Log("inputField Text : " + _id);
					ClientToServer.m_instance.CmdToServer( ID() , 29 , _id);
				}
				break;
			}
		}
	}
	//计算出导航字典数组 calculateNavigationArray
	#region ...
	public void initNavigationArray()
	{
		switch( panelType )
		{
			case 49:
			{
			
				//切入包裹数组      -- BringInPkg
				BringInPkg = new int[]{
					83,
					82,
					80,
					13,
					14
				};

				//切出包裹数组      -- DissMissPkg
				DissMissPkg = new int[]{
					84
				};
				
				//切后台包裹数组      -- BringInBackPgk
				BringInBackPgk = new int[]{
					83,
					82,
					80,
					13,
					14
				};

				//切到后台包裹数组      -- DissMissBackPgk
				DissMissBackPgk = new int[]{
					84
				};
				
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
