using UnityEngine;

/// <summary>
/// Idle state for SimulateFight with no behaviour of its own; every call falls through to the base
/// state.
/// </summary>
public class SimulateFight_Idle : State<SimulateFight>
{
	private static SimulateFight_Idle m_instance;
	
	public SimulateFight_Idle()
	{
		
	}
	
	public static SimulateFight_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateFight_Idle();
		}
		return m_instance;
	}
	public override void Enter (SimulateFight entityType)
	{
		base.Enter (entityType);
	}
	public override void Execute (SimulateFight entityType)
	{
		base.Execute (entityType);
	}
	public override void Exit (SimulateFight entityType)
	{
		base.Exit (entityType);
	}
	public override bool OnMessage (SimulateFight entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
