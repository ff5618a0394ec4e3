using UnityEngine;

/// <summary>
/// Global state for College. Every hook only forwards to the base state, so it adds no behaviour of
/// its own while it runs alongside the current state.
/// </summary>
public class College_Global : State<College>
{
	private static College_Global m_instance;
	
	public College_Global()
	{}
	
	public static College_Global Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_Global(  );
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

}
