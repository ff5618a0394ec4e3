/*
 * Drives the casters of a scripted battle through a finite state machine. Start builds the machine
 * with global and idle states and registers the entity under myId. Update advances the machine
 * each frame, and incoming telegrams are routed to it. Attack and Behit pick a sprite from monster
 * or actors by a signed index and play a one-shot clip named after that sprite.
 */
using UnityEngine;
using EasyMotion2D;

// 模拟施法者类
public class SimulateAT : BaseGameEntity
{
	// 对战状态机
	private StateMachine<SimulateAT> m_pStateMachine ;

	// 模型ID
	public MATCHINES_ID myId ;

	// 动画组件
	public SpriteAnimation[] actors ;
	public SpriteAnimation[] monster ;

	/// <summary>
	/// Set in Awake, so other scripts can reach this entity before its Start has run; with several
	/// instances, the last one to wake is kept.
	/// </summary>
	public static SimulateAT mInstance ;
	
	void Awake()
	{
		mInstance = this ;
	}
	
	// Use this for initialization
	void Start ()
	{
		// 创建状态机
		 m_pStateMachine = new StateMachine<SimulateAT>( this ) ;

		SetID( ( int )myId ) ;

		// 设置全局设置
		m_pStateMachine.SetGlobalStateState( SimulateAT_Global.Instance() ) ;

		// 设置当前状态
		m_pStateMachine.SetCurrentState( SimulateAT_Idle.Instance() ) ;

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
	public StateMachine<SimulateAT> GetFSM()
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
		SpriteAnimation _actor = null ;
		// Positive indexes are 1-based into monster and negative ones into actors: 2 gives
		// monster[1] and -1 gives actors[0].
		if( _actorIndex > 0 )
		{
			_actor = monster[ _actorIndex - 1 ] ;
		}
		else if( _actorIndex < 0 )
		{
			_actor = actors[ -_actorIndex - 1 ] ;		// 这里由于是数组，所以要-1
		}

		string _tempActorAnim = _actor.name + "_cast" ;

		Debug.Log( ">>>>>>>>>>>>>>>>>_tempActorAnim.name + _cast : " + _actor.name + "_cast" ) ;
		// 播放施法动画
		_actor.Play( _tempActorAnim ) ;

		// The clip name must exist on the sprite; the wrap mode is set after Play so the clip just
		// started plays one time.
		SpriteAnimationState info = _actor[ _tempActorAnim ] ;
		info.wrapMode = WrapMode.Once ;
	}

	// 受击
	public void Behit( int _actorIndex )
	{
		SpriteAnimation _actor = null ;
		string _tempActorAnim = string.Empty ;
		
		// 播放英雄或怪物受击动画
		if( _actorIndex > 0 )
		{
			_actor = monster[ _actorIndex - 1 ] ;
			// A hit monster plays its _dead clip, while a hit actor plays its _stay clip.
			_tempActorAnim = _actor.name + "_dead" ;
		}
		else if( _actorIndex < 0 )
		{
			_actor = actors[ -_actorIndex - 1 ] ;		// 这里由于是数组，所以要-1
			_tempActorAnim = _actor.name + "_stay" ;
		}

		// 播放动画
		_actor.Play( _tempActorAnim ) ;
		SpriteAnimationState info = _actor[ _tempActorAnim ] ;
		info.wrapMode = WrapMode.Once ;
	}
}
