/*
 * One-shot College state. Its first update runs TalentLearnSucess on the College and immediately
 * switches to College_Idle, so the call is not repeated on later updates. Enter, Exit and
 * OnMessage add nothing to State<College>, and Instance reuses one lazily created object.
 */
using UnityEngine;

public class College_TalentLearnSucess : State<College>
{
	private static College_TalentLearnSucess m_instance;
	
	public College_TalentLearnSucess()
	{}
	
	public static College_TalentLearnSucess Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_TalentLearnSucess(  );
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
		entityType.TalentLearnSucess();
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
