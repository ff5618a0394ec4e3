/*
 * Resting state for SimulateButton, entered after the light fade and after loading starts; each
 * hook only defers to the State base, and a new fade begins only from the global state's messages.
 */
using UnityEngine;

public class SimulateButton_Idle : State<SimulateButton>
{
	private static SimulateButton_Idle m_instance;
	
	public SimulateButton_Idle()
	{
		
	}
	
	public static SimulateButton_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateButton_Idle();
		}
		return m_instance;
	}
	public override void Enter (SimulateButton entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateButton entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit (SimulateButton entityType)
	{
		base.Exit(entityType);
	}
	public override bool OnMessage (SimulateButton entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
