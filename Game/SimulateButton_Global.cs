/*
 * Global state for SimulateButton that picks the fade direction from messages. The second-section
 * message sets IsToCity and starts the darkening fade, which leads to loading. The consistent-for
 * message starts the lightening fade. Other telegrams go to the base.
 */
using UnityEngine;

public class SimulateButton_Global : State<SimulateButton>
{
	private static SimulateButton_Global m_instance;
	
	public SimulateButton_Global()
	{
		
	}
	
	public static SimulateButton_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateButton_Global();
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
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_SIMULATE_SECONDE_SECTION)
		{
			// Set before the state change so that Dark moves on to loading once the button is
			// fully opaque.
			entityType.IsToCity = true;
			entityType.GetFSM().ChangeState(SimulateButton_Dark.Instance());
			return true;
		}
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_CONSISTENTFOR)
		{
			entityType.GetFSM().ChangeState(SimulateButton_light.Instance());
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}
