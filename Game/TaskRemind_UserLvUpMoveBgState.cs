/*
 * Starts the user level-up guidance by sliding the background panel toward (-75, about -81) at its
 * current z. It blocks UI input every frame until the panel is within 1 unit, then switches to
 * TaskRemind_UserLvUpOneState.
 */
using UnityEngine;

public class TaskRemind_UserLvUpMoveBgState : State<TaskRemind>
{
	private static TaskRemind_UserLvUpMoveBgState m_instance;
	
	private Vector3 pos;
	
	public static TaskRemind_UserLvUpMoveBgState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_UserLvUpMoveBgState();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		
		pos=new Vector3(-75f,-80.99998f,entityType._BgPanel.transform.position.z);
		
		
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		// Input stays blocked across the switch; TaskRemind_UserLvUpOneState clears blockInput
		// only when its cursor reaches the arena button.
		UIManager.instance.blockInput = true;
		entityType._BgPanel.transform.position=Vector3.Lerp(entityType._BgPanel.transform.position,pos,Time.deltaTime*2);
		if(Vector3.Distance(entityType._BgPanel.transform.position,pos)<1f)
		{
			
			entityType.GetFSM().ChangeState(TaskRemind_UserLvUpOneState.Instance());

		}
		
		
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
