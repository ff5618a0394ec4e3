/*
 * Idle state that SystemMsg_Show returns to after updating the view; it waits here, with all hooks
 * deferring to State<SystemMsg>, until the global state gets message 100.
 */
using UnityEngine;

// 空置
public class SystemMsg_Idle : State<SystemMsg>
{
	#region Attribute
	private static SystemMsg_Idle m_instance;
	#endregion
	
	#region Method
	public SystemMsg_Idle()
	{
		
	}
	
	/// <summary>
	/// Single shared instance, created on the first call.
	/// </summary>
	public static SystemMsg_Idle Instance()
	{
		if (m_instance == null)
		{
			m_instance = new SystemMsg_Idle();
		}
		return m_instance;
	}
	
	public override void Enter(SystemMsg entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(SystemMsg entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit(SystemMsg entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(SystemMsg entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
