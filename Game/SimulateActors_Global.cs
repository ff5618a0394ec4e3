/*
 * Global state for SimulateActors that turns two messages into actions. An attack message stores
 * the payload's first int in _tIndex, calls Attack and switches to the Attack state. A target
 * message does the same with Behit and the hit state. Those states read _tIndex when the animation
 * ends and then reset it.
 */
using UnityEngine;

public class SimulateActors_Global : State<SimulateActors>
{
	private static SimulateActors_Global m_instance;
	
	public SimulateActors_Global()
	{
		
	}
	
	public static SimulateActors_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateActors_Global();
		}
		return m_instance;
	}
	public override void Enter (SimulateActors entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateActors entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit (SimulateActors entityType)
	{
		base.Exit(entityType);
	}
	public override bool OnMessage (SimulateActors entityType, Telegram telegram)
	{
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_ACTORTOATTACK)
		{
			// The payload must be a non-empty int array, or the cast or the index read throws.
			int[] _tempInt = (int[]) telegram._BehaObj;
			
			entityType._tIndex = _tempInt[0];
			entityType.Attack(entityType._tIndex);
			entityType.GetFSM().ChangeState(SimulateActors_Attack.Instance());
			return true;
		}
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_TARGETTOATTACK)
		{
			int[] _tempInt = (int[]) telegram._BehaObj;
			
			entityType._tIndex = _tempInt[0];
			entityType.Behit(entityType._tIndex);
			entityType.GetFSM().ChangeState(SimulateActors_Behit.Instance());
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}
