/*
 * One-shot state that shows the MSG entity's scroll dialogue on its first Execute and then
 * switches back to MSG_Idle.
 */
using UnityEngine;
using System;

// 显示Message
public class MSG_ShowDia : State<MSG>
{ 
	#region Attribute
	private static MSG_ShowDia m_instance;
	#endregion
	
	#region Method
	public MSG_ShowDia(){}
	
	public static MSG_ShowDia Instance()
	{
		if (m_instance == null)
		{
			m_instance = new MSG_ShowDia();
		}
		return m_instance;
	}
	
	public override void Enter(MSG entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(MSG entityType)
	{
		
		entityType.ShowScrollDialogue();
		
		// Changing state right after showing means ShowScrollDialogue runs once per entry, not on
		// every tick.
		entityType.GetFSM().ChangeState(MSG_Idle.Instance());
		
		base.Execute(entityType);
	}
	
	public override void Exit(MSG entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(MSG entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
