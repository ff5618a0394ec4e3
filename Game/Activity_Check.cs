/*
 * Singleton state for Activity that, when executed, calls checkActivity and then switches the
 * state machine to Activity_Idle; Enter, Exit and OnMessage only defer to the base State.
 */
using UnityEngine;
using System.Timers;
public class Activity_Check : State<Activity>
{
	private static Activity_Check m_instance;
	
	public Activity_Check ()
	{
		
	}
	public static Activity_Check Instance()
	{
		if(m_instance==null)
		{
			m_instance=new Activity_Check();
		}
		return m_instance;
	}

	public override void Enter(Activity entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(Activity entityType)
	{
		entityType.checkActivity ();
		entityType.GetFSM().ChangeState(Activity_Idle.Instance());
		// The base Execute still runs after ChangeState has already been requested.
		base.Execute(entityType);
	}
	public override void Exit(Activity entityType)
	{

		base.Exit(entityType);
	}
	public override bool OnMessage(Activity entityType, Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
}
