/*
 * Idle state for an Arena state machine; Enter, Execute, Exit and OnMessage all just call the base
 * State<Arena> versions, so the entity does nothing extra while here.
 */
using UnityEngine;

// Arena的空置状态
public class Arena_Idle : State<Arena>
{
	#region Attribute
	private static Arena_Idle m_instance;
	#endregion
	
	#region Method
	public Arena_Idle()
	{
		
	}
	
	/// <summary>
	/// The first call creates the shared instance; later calls return the same object.
	/// </summary>
	public static Arena_Idle Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Arena_Idle();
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
