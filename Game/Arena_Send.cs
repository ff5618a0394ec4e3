/*
 * Send state for an Arena; as it stands every hook defers to State<Arena>, so entering it sends
 * nothing and OnMessage returns whatever the base returns.
 */
using UnityEngine;

// Arena的发送状态
public class Arena_Send : State<Arena>
{
	#region Attribute
	private static Arena_Send m_instance;
	#endregion
	
	#region Method
	public Arena_Send()
	{
		
	}
	
	/// <summary>
	/// Shared, lazily created instance, so any FSM switching here passes this same object.
	/// </summary>
	public static Arena_Send Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Arena_Send();
		}
		return m_instance;
	}
	
	public override void Enter(Arena entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(Arena entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit(Arena entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(Arena entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
