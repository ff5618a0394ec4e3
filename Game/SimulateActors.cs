/*
 * Runs the single sprite on this GameObject through its own state machine, which Start sets up,
 * Update advances each frame and HandleMessage feeds with telegrams. The entity registers under
 * myId. Attack and Behit play one-shot clips named from the sprite's own name plus a suffix.
 */
using UnityEngine;
using EasyMotion2D;

// 模拟施法者类
public class SimulateActors : BaseGameEntity
{
	// 对战状态机
	private StateMachine<SimulateActors> m_pStateMachine ;

	// 模型ID
	public SIMULATEACTOR_ID myId ;

	// 动画组件
	[HideInInspector]
	public SpriteAnimation _actor ;

	[HideInInspector]
	public int _tIndex ;

	void Start ()
	{
		// Taken from the same GameObject in Start, so Attack and Behit rely on Start having run
		// first.
		_actor = ( SpriteAnimation )GetComponent<SpriteAnimation>() ;

		// 创建状态机
		m_pStateMachine = new StateMachine<SimulateActors>( this ) ;

		SetID( ( int )myId ) ;

		// 设置全局设置
		m_pStateMachine.SetGlobalStateState( SimulateActors_Global.Instance() ) ;

		// 设置当前状态
		m_pStateMachine.SetCurrentState( SimulateActors_Idle.Instance() ) ;

		// 把自己加入管理器
		EntityManager.Instance().RegisterEntity( this ) ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 调用，状态机
		m_pStateMachine.SMUpdate() ;
	}

	// 得到有限状态机
	public StateMachine<SimulateActors> GetFSM()
	{
		return m_pStateMachine ;
	}

	// 状态机处理虚拟方法
	public override bool HandleMessage( Telegram telegram )
	{
		// 调用状态机处理
		return m_pStateMachine.HandleMessage( telegram ) ;
	}

	// 施法
	public void Attack( int _actorIndex )
	{
		// The index is not read here; the one sprite always plays its _cast clip.
		string _tempActorAnim = _actor.name + "_cast" ;

		// 播放施法动画
		_actor.Play( _tempActorAnim ) ;
		SpriteAnimationState info = _actor[ _tempActorAnim ] ;
		info.wrapMode = WrapMode.Once ;
	}

	// 受击
	public void Behit( int _actorIndex )
	{
		string _tempActorAnim = string.Empty ;
		
		// 播放英雄或怪物受击动画
		if( _actorIndex > 0 )
		{
			// A positive index plays _behit and a negative one plays _stay.
			_tempActorAnim = _actor.name + "_behit" ;
		}
		else if( _actorIndex < 0 )
		{
			_tempActorAnim = _actor.name + "_stay" ;
		}
		
		// 播放动画
		_actor.Play( _tempActorAnim ) ;
		SpriteAnimationState info = _actor[ _tempActorAnim ] ;
		info.wrapMode = WrapMode.Once ;
	}
}
