using UnityEngine;

/// <summary>
/// Global state for SimulateFight; each SIMULATE_ACTION_END plays the script's next step, and after
/// the last one the fight ends.
/// </summary>
public class SimulateFight_Global : State<SimulateFight>
{
	private static SimulateFight_Global m_instance;
	
	public SimulateFight_Global()
	{
		
	}
	
	public static SimulateFight_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateFight_Global();
		}
		return m_instance;
	}
	public override void Enter (SimulateFight entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateFight entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit (SimulateFight entityType)
	{
		base.Exit(entityType);
	}
	public override bool OnMessage (SimulateFight entityType, Telegram telegram)
	{
		if(telegram.Msg == (int)STATE_END.SIMULATE_ACTION_END)
		{
			if(entityType.step < entityType.script.GetLength(0))
			{
				entityType.PlayStep();
			}
			else
			{
				entityType.EndFight();
			}
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}
