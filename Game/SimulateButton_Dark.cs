/*
 * Fade-in state for SimulateButton: each Execute raises the stored alpha by speed_dark per second
 * and writes it into the button's material color. Once the material alpha reaches 1 and IsToCity
 * is set, it switches to the loading state. Without IsToCity the alpha keeps climbing.
 */
using UnityEngine;

public class SimulateButton_Dark : State<SimulateButton>
{
	private static SimulateButton_Dark m_instance;
	
	public SimulateButton_Dark()
	{
		
	}
	
	public static SimulateButton_Dark Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateButton_Dark();
		}
		return m_instance;
	}
	public override void Enter (SimulateButton entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateButton entityType)
	{
		if((entityType.sBtn.renderer.material.color.a >= 1)&& entityType.IsToCity)
		{
			entityType.GetFSM().ChangeState(SimulateButton_toLoading.Instance());
		}
		else
		{
			entityType._tempA += Time.deltaTime * entityType.speed_dark;
			entityType.sBtn.renderer.material.color = new Color(entityType._tempR, entityType._tempG, entityType._tempB, entityType._tempA);
		}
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
