/*
 * Final, idle state of the join-city guidance, entered from joinCityFiveStep after its back-button
 * click; it stores the entity and otherwise passes every callback to the base State.
 */
using UnityEngine;

public class joinCityEndStep : State<TaskRemind>
{
	private TaskRemind _TaskRemind;
	
	private static joinCityEndStep m_instance;
	
	public static joinCityEndStep Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new joinCityEndStep();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		_TaskRemind=entityType;
		base.Enter (entityType);
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		
		base.Execute (entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		base.Exit (entityType);
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	
}
