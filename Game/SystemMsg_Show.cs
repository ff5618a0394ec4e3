/*
 * Pushes the stored system message to the view once, via ViewUpdate, then returns to
 * SystemMsg_Idle.
 */
using UnityEngine;

// 显示
public class SystemMsg_Show : State<SystemMsg>
{
	#region Attribute
	private static SystemMsg_Show m_instance;
	#endregion
	
	#region Method
	public SystemMsg_Show()
	{
		
	}
	
	public static SystemMsg_Show Instance()
	{
		if (m_instance == null)
		{
			m_instance = new SystemMsg_Show();
		}
		return m_instance;
	}
	
	public override void Enter(SystemMsg entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(SystemMsg entityType)
	{
		entityType.ViewUpdate();
		
		// Leaving straight after ViewUpdate keeps the view from being refreshed on every tick; a
		// new message 100 brings the FSM back here.
		entityType.GetFSM().ChangeState(SystemMsg_Idle.Instance());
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
