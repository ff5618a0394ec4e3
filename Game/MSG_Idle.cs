/*
 * Idle state of the MSG state machine, reached after MSG_ShowDia shows its dialogue; every hook
 * simply defers to State<MSG>.
 */
using UnityEngine;
using System;

// 空置MSG
public class MSG_Idle : State<MSG>
{
	#region Attribute
	private static MSG_Idle m_instance;
	#endregion
	
	#region Method
	public MSG_Idle()
	{
		
	}
	
	/// <summary>
	/// Creates the one shared instance on the first request and reuses it afterwards.
	/// </summary>
	public static MSG_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new MSG_Idle();
		}
		return m_instance;
	}
	
	public override void Enter(MSG entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(MSG entityType)
	{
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
