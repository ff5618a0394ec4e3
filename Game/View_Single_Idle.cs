/*
 * Idle state for View_Single, reached through a lazily created shared instance; every hook just
 * calls the State base, so it adds no behavior of its own.
 */
using UnityEngine;

public class View_Single_Idle : State<View_Single>
{
	private static View_Single_Idle m_instance;
	
	public View_Single_Idle()
	{
		
	}
	
	public static View_Single_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new View_Single_Idle();
		}
		return m_instance;
	}
	public override void Enter (View_Single entityType)
	{
		base.Enter (entityType);
	}
	public override void Execute (View_Single entityType)
	{
		base.Execute (entityType);
	}
	public override void Exit (View_Single entityType)
	{
		base.Exit (entityType);
	}
	public override bool OnMessage (View_Single entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
