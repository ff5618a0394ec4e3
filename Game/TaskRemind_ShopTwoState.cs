/*
 * Waits on the building level panel. Enter registers _level_panel_del and calls SoreNavigation on
 * the level-up view, and the first value change on that panel switches to
 * TaskRemind_ShopThreeState. There is no per-frame work, and Exit only unregisters the handler.
 */
using UnityEngine;


public class TaskRemind_ShopTwoState : State<TaskRemind>
{
	private static TaskRemind_ShopTwoState m_instance;
	
	
	
	
	private TaskRemind _TaskRemind;
	
	public static TaskRemind_ShopTwoState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_ShopTwoState();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		_TaskRemind=entityType;
		
		
		entityType._level_panel.SetValueChangedDelegate(_level_panel_del);
		entityType._BuildingLevelUp.SoreNavigation();
		
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		
		base.Execute(entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		
		
		entityType._level_panel.RemoveValueChangedDelegate(_level_panel_del);
		base.Exit(entityType);
	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void _level_panel_del(IUIObject obj)
	{
		_TaskRemind.GetFSM().ChangeState(TaskRemind_ShopThreeState.Instance());
	}
	
}
