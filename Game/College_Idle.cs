/*
 * Resting state of the College machine, which every one-shot College state shown returns to. Each
 * hook only defers to State<College>, so nothing runs here. Instance returns one lazily created
 * shared object.
 */
using UnityEngine;

public class College_Idle : State<College>
{
	private static College_Idle m_instance;
	
	public College_Idle()
	{}
	
	public static College_Idle Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_Idle(  );
		}
		return m_instance; 
	}
	
		//在状态“begin”中只被调用一次
	public override void Enter(College entityType)
	{
		base.Enter(entityType );
	}
	
	// 每当此状态的角色更新调用一次
	public override void Execute(College entityType)
	{
		base.Execute ( entityType );
	}
	
	// 此状态被结束时调用一次
	public override void Exit(College entityType)
	{
		base.Exit (  entityType );
	}
	
		public override bool OnMessage( College entityType, Telegram telegram )
	{
		return base.OnMessage (entityType , telegram);
	}

}
