/*
 * One-shot College state. It logs the skill level of the College's _ReJineng entry, passes that
 * entry to ReSkillAttribute and then returns to College_Idle. _ReJineng and its skillSave must be
 * set before the machine enters this state, because Execute reads through both.
 */
using UnityEngine;

public class College_ReAttribute : State<College>
{
	private static College_ReAttribute m_instance;
	
	public College_ReAttribute()
	{}
	
	public static College_ReAttribute Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_ReAttribute(  );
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
		Debug.Log("$$$$$$$$$$$$$._ReJineng^^^^ " +  entityType._ReJineng.skillSave.cbLevel );
		entityType.ReSkillAttribute( entityType._ReJineng );
		entityType.GetFSM().ChangeState( College_Idle.Instance() );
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
