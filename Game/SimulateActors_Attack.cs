/*
 * Attack state for SimulateActors: each Execute checks whether the actor's animation has stopped.
 * Once it has, it plays the actor's stay clip, clears _tIndex, notifies the SIMULATESKILL receiver
 * and returns to Idle.
 */
using UnityEngine;

public class SimulateActors_Attack : State<SimulateActors>
{
	private static SimulateActors_Attack m_instance;

	public SimulateActors_Attack()
	{
		
	}

	public static SimulateActors_Attack Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateActors_Attack();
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
			entityType._actor.Play(entityType._actor.name + "_stay");
			// The global state stored the attack index here, so zeroing it before going idle
			// leaves no stale value.
			entityType._tIndex = 0;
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
