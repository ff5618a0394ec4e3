/*
 * One-shot College state. On its first update it asks the College to run GameDatasSkill, then
 * switches the machine back to College_Idle before calling the base Execute. Instance lazily
 * creates one shared object, which holds no per-entity data.
 */
using UnityEngine;

public class College_GameDatasSkill : State<College>
{
	private static College_GameDatasSkill m_instance;
	
	public College_GameDatasSkill()
	{}
	
	public static College_GameDatasSkill Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_GameDatasSkill(  );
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
		entityType.GameDatasSkill();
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
