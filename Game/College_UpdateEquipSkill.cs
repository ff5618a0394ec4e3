/*
 * One-shot College state. Its first update calls ReUpdateEquipSkill on the College and at once
 * switches to College_Idle, so the refresh runs a single time per entry. The other hooks only
 * defer to State<College>, and Instance reuses one lazily created object.
 */
using UnityEngine;

public class College_UpdateEquipSkill : State<College>
{
	private static College_UpdateEquipSkill m_instance;
	
	public College_UpdateEquipSkill()
	{}
	
	public static College_UpdateEquipSkill Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_UpdateEquipSkill(  );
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
		
		
		entityType.ReUpdateEquipSkill();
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
