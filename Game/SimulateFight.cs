/*
 * Runs a scripted first battle as a state-machine entity. Start registers it and sends itself
 * SIMULATE_ACTION_END after one second. The state classes then presumably call PlayStep for each
 * script row, which messages the caster, the target and the skill entity, and advances step.
 * EndFight tells the button entity to start the second section. Each step waits for the skill
 * entity to answer.
 */
using UnityEngine;

// 模拟战斗（新手的第一场战斗）：按剧本让怪物和英雄依次出手，打完后让按钮变暗进城
public class SimulateFight : BaseGameEntity
{
	// 对战状态机
	private StateMachine<SimulateFight> m_pStateMachine ;

	// 剧本：每一步 { 施法者, 目标, 技能ID }，负数是英雄（actors[ -i - 1 ]），正数是怪物（monster[ i - 1 ]）
	// 怪物先出手（SimulateAT播放），英雄再依次还击（各自的SimulateActors播放）
	public int[,] script = new int[,]
	{
		{  1, -1, 401201 },
		{  2, -2, 401202 },
		{ -1,  1, 401101 },
		{ -2,  2, 401102 },
		{ -3,  1, 401103 },
		{ -4,  2, 401104 },
		{ -5,  1, 401105 },
	};

	// 下一步
	[HideInInspector]
	public int step ;

	void Start()
	{
		// 创建状态机
		m_pStateMachine = new StateMachine<SimulateFight>( this ) ;

		// The ID is set before RegisterEntity and is used as both sender and receiver in the
		// opening message.
		SetID( ( int )MATCHINES_ID.SIMULATEFIGHT ) ;

		// 设置全局设置
		m_pStateMachine.SetGlobalStateState( SimulateFight_Global.Instance() ) ;

		// 设置当前状态
		m_pStateMachine.SetCurrentState( SimulateFight_Idle.Instance() ) ;

		// 把自己加入管理器
		EntityManager.Instance().RegisterEntity( this ) ;

		// 1秒后开始第一步，这时场景里的角色都已登记
		MessageDispatcher.Instance().DispatchMessage( 1f, ID(), ID(), ( int )STATE_END.SIMULATE_ACTION_END, this, null, null ) ;
	}

	// Update is called once per frame
	void Update () 
	{
		// 调用，状态机
		m_pStateMachine.SMUpdate() ;
	}

	// 得到有限状态机
	public StateMachine<SimulateFight> GetFSM()
	{
		return m_pStateMachine ;
	}

	// 状态机处理虚拟方法
	public override bool HandleMessage( Telegram telegram )
	{
		// 调用状态机处理
		return m_pStateMachine.HandleMessage( telegram ) ;
	}

	// 出手：播放剧本的下一步，技能播完后SimulateSkill发回SIMULATE_ACTION_END
	public void PlayStep()
	{
		// PlayStep reads script[step, …], so step must stay below the 7 rows; PlayStep itself does
		// not stop at the end.
		int _caster = script[ step, 0 ] ;
		int _target = script[ step, 1 ] ;

		// A positive caster means a monster turn. For example, row {1,-1} has monster 1 casting at
		// hero 1.
		if( _caster > 0 )
		{
			// 怪物施法，英雄挺住
			MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ( int )MATCHINES_ID.SIMULATEACTOR, ( int )MESSAGE_TYPE.MSG_SIMULATE_AT_MESSAGE, this, new int[]{ _caster }, null ) ;
			// These messages carry the raw script indices (the target is negative for a hero), not
			// entity IDs.
			MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ( int )MATCHINES_ID.SIMULATETARGET, ( int )MESSAGE_TYPE.MSG_SIMULATE_AT_MESSAGE, this, new int[]{ _target }, null ) ;
		}
		else
		{
			// 英雄施法，怪物受击倒下
			MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ActorId( _caster ), ( int )MESSAGE_TYPE.MSG_ACTORTOATTACK, this, new int[]{ _caster }, null ) ;
			// Here ActorId converts the indices; row {-3,1} goes to ACTOR_2 and ACTOR_5.
			MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ActorId( _target ), ( int )MESSAGE_TYPE.MSG_TARGETTOATTACK, this, new int[]{ _target }, null ) ;
		}

		// 技能特效打在目标身上
		MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ( int )MATCHINES_ID.SIMULATESKILL, ( int )SIMULATEFIGHTMESSAGE.FIGHTING, this, new int[]{ script[ step, 2 ], _target }, null ) ;

		// The step advances after sending, so the next SIMULATE_ACTION_END plays the following
		// row.
		step++ ;
	}

	// 打完了：按钮变暗，然后进城
	public void EndFight()
	{
		MessageDispatcher.Instance().DispatchMessage( 0f, ID(), ( int )SIMULATEBUTTON_ID.SB_ID, ( int )MESSAGE_TYPE.MSG_SIMULATE_SECONDE_SECTION, this, null, null ) ;
	}

	// 角色的实体ID：英雄-1～-5是ACTOR_0～ACTOR_4，怪物1、2是ACTOR_5、ACTOR_6
	int ActorId( int _index )
	{
		if( _index < 0 )
		{
			// The ID is an offset from ACTOR_0, so the actor IDs must be consecutive. For example,
			// -3 gives ACTOR_0+2.
			return ( int )SIMULATEACTOR_ID.ACTOR_0 - _index - 1 ;
		}
		// Monster 2 gives ACTOR_5+1, which is ACTOR_6.
		return ( int )SIMULATEACTOR_ID.ACTOR_5 + _index - 1 ;
	}
}
