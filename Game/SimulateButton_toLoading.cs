/*
 * One-shot state for SimulateButton, reached when the dark fade completes. Its first Execute calls
 * toLoading on the entity and at once switches back to Idle, so loading is started only once per
 * entry.
 */
using UnityEngine;

public class SimulateButton_toLoading : State<SimulateButton>
{
	private static SimulateButton_toLoading m_instance;
	
	public SimulateButton_toLoading()
	{
		
	}
	
	public static SimulateButton_toLoading Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateButton_toLoading();
		}
		return m_instance;
	}
	public override void Enter (SimulateButton entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateButton entityType)
	{
		Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		entityType.toLoading();
		entityType.GetFSM().ChangeState(SimulateButton_Idle.Instance());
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
