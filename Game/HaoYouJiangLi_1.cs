using UnityEngine;
using Mono.Data.Sqlite;
/// <summary>
/// Gift-info panel, registered as entity 250. It only displays what panel 249 forwards to it.
/// </summary>
public class HaoYouJiangLi_1 : BaseGameEntity {
	StateMachine<HaoYouJiangLi_1> mStateMachine;
	[HideInInspector]
	public int panelType;
	
	public SpriteText infoText;


	// Use this for initialization
	void Start () {
		//状态机创建
		mStateMachine = new StateMachine<HaoYouJiangLi_1>(this);
		//设置当前ID
		SetID(250);
		
		//设置全局状态机
		mStateMachine.SetGlobalStateState(HaoYouJiangLi_1_Global.Instance());
		//设置当前状态机
		mStateMachine.SetCurrentState(HaoYouJiangLi_1_Idle.Instance());
		//将自己注册到实体管理器中
		EntityManager.Instance().RegisterEntity(this);		
		
	}
	
	// Update is called once per frame
	void Update () {
		mStateMachine.SMUpdate();
	}
	//在控件初始化中已经将FSM加入管理器EntityManager中，
	//若想在其外使用FSM，则调用此函数
	public StateMachine<HaoYouJiangLi_1> GetFSM()
	{
		return mStateMachine;
	}

	//收发AI信息
	public override bool HandleMessage( Telegram telegram )
	{
		return mStateMachine.HandleMessage( telegram );
	}
}
