/*
 * Global state for an Arena state machine; each of its four hooks adds nothing and defers to the
 * base State<Arena> behaviour, so messages fall through unhandled here.
 */
using UnityEngine;

// Arena的全局状态
public class Arena_Global : State<Arena>
{
	#region Attribute
	private static Arena_Global m_instance;
	#endregion
	
	#region Method
	public Arena_Global()
	{
		
	}
	
	/// <summary>
	/// Lazily builds one shared instance on the first call and returns that same object afterwards.
	/// </summary>
	public static Arena_Global Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Arena_Global();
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
