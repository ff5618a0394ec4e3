/*
 * Fade-out state for SimulateButton: each Execute lowers the stored alpha by speed_light per
 * second and applies it to the material color. Once the material alpha is at or below 0, it
 * immediately sends the next-for-skill message from this button to the SIMULATESKILL receiver and
 * returns to Idle.
 */
using UnityEngine;

public class SimulateButton_light : State<SimulateButton>
{
	private static SimulateButton_light m_instance;
	
	public SimulateButton_light()
	{
		
	}
	
	public static SimulateButton_light Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateButton_light();
		}
		return m_instance;
	}
	public override void Enter (SimulateButton entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateButton entityType)
	{
		Debug.Log("+++ " + entityType.sBtn.renderer.material.color.a + " " + entityType.IsToCity);
		if(entityType.sBtn.renderer.material.color.a <= 0)
		{
			// Sent only once per fade, because the change to Idle on the next line ends these
			// checks.
			MessageDispatcher.Instance().DispatchMessage(Constants.SEND_MESSAGE_IMMEDIATELY,entityType.ID(),(int)MATCHINES_ID.SIMULATESKILL,(int)MESSAGE_TYPE.MSG_SENDNEXTFORSKILL,entityType,null,null);
			entityType.GetFSM().ChangeState(SimulateButton_Idle.Instance());
		}
		else
		{
			entityType._tempA -= Time.deltaTime * entityType.speed_light;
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
