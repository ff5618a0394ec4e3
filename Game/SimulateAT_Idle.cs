/*
 * Idle state for a SimulateAT entity, reached through a lazily created shared instance; every hook
 * only defers to the State base, so it adds no behavior of its own.
 */
using UnityEngine;

public class SimulateAT_Idle : State<SimulateAT>
{
	private static SimulateAT_Idle m_instance;
	
	public SimulateAT_Idle()
	{
		
	}
	
	public static SimulateAT_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateAT_Idle();
		}
		return m_instance;
	}
	public override void Enter (SimulateAT entityType)
	{
		base.Enter (entityType);
	}
	public override void Execute (SimulateAT entityType)
	{
		base.Execute (entityType);
	}
	public override void Exit (SimulateAT entityType)
	{
		base.Exit (entityType);
	}
	public override bool OnMessage (SimulateAT entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
