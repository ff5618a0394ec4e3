/*
 * Final state of the shop walkthrough, entered from TaskRemind_ShopFourState after its last cursor
 * click; it sets the entity's isOpenShop flag on entry and otherwise passes every callback to the
 * base State.
 */
using UnityEngine;

public class TaskRemind_ShopEnd : State<TaskRemind>
{
	private static TaskRemind_ShopEnd m_instance;
	
	
	
	
	private TaskRemind _TaskRemind;
	
	public static TaskRemind_ShopEnd Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_ShopEnd();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	

		
		entityType.isOpenShop=true;
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		
		base.Execute(entityType);
	}

	public override void Exit (TaskRemind entityType)
	{
	
		base.Exit(entityType);
	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	

}
