/*
 * Hit state for SimulateActors: once the hit animation stops playing, the sign of _tIndex chooses
 * the follow-up clip. The index is then cleared, the SIMULATESKILL receiver is notified and the
 * entity goes back to Idle.
 */
using UnityEngine;

public class SimulateActors_Behit : State<SimulateActors>
{
	private static SimulateActors_Behit m_instance;
	
	public SimulateActors_Behit()
	{
		
	}
	
	public static SimulateActors_Behit Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateActors_Behit();
		}
		return m_instance;
	}
	public override void Enter (SimulateActors entityType)
	{
		base.Enter (entityType);
	}
	public override void Execute (SimulateActors entityType)
	{
		if(entityType._actor.isPlaying == false)
		{
			// _tIndex comes from the target message's payload: for example 3 plays the dead clip,
			// -1 plays stay with PingPong wrapping, and 0 starts no new clip.
			if(entityType._tIndex > 0)
			{
				entityType._actor.Play(entityType._actor.name + "_dead");
			}
			else if(entityType._tIndex < 0)
			{
				entityType._actor.Play(entityType._actor.name + "_stay");
				// Looks up the state by the same clip name just played so its wrap mode can be
				// changed.
				EasyMotion2D.SpriteAnimationState _tempAni =  entityType._actor[entityType._actor.name + "_stay"];
				_tempAni.wrapMode = WrapMode.PingPong;
			}
			entityType._tIndex = 0;
			Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
			MessageDispatcher.Instance().DispatchMessage(0.0001f,-1,(int)MATCHINES_ID.SIMULATESKILL,(int)MATCHINES_MESSAGE_TYPE.MSG_REGISTE_ANIMATIONSTATE,entityType,null,null);
			entityType.GetFSM().ChangeState(SimulateActors_Idle.Instance());
		}
		base.Execute (entityType);
	}
	public override void Exit (SimulateActors entityType)
	{
		base.Exit (entityType);
	}
	public override bool OnMessage (SimulateActors entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
