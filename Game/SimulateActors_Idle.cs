/*
 * Resting state for SimulateActors that the attack and hit states return to; every hook defers to
 * the State base, so it adds no behavior of its own.
 */
using UnityEngine;
using EasyMotion2D;

public class SimulateActors_Idle : State<SimulateActors>
{
	private static SimulateActors_Idle m_instance;
	
	public SimulateActors_Idle()
	{
		
	}
	
	public static SimulateActors_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateActors_Idle();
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
		return base.OnMessage (entityType, telegram);
	}
}
