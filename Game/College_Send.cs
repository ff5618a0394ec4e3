/*
 * State that sends the College's pending command, identified by wSubCode, to the server and then
 * falls back to College_Idle. The send happens in Enter, not on each update, so one entry produces
 * at most one send.
 */
using UnityEngine;

public class College_Send : State<College>
{
	private static College_Send m_instance;
	
	public College_Send()
	{}
	
	public static College_Send Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_Send(  );
		}
		return m_instance; 
	}
	
		//在状态“begin”中只被调用一次
	public override void Enter(College entityType)
	{
		// Only sends when the client state reads 4. Otherwise the machine stays in this state, and
		// Execute adds nothing beyond the base class.
		if( SessionPool.GetClientState( GameDatas.sGameState ) == 4 )
		{
			ClientDeBug.gDebug( "发送数据到服务器" , this );
			entityType.CmdToServer( entityType.wSubCode );		
			entityType.GetFSM().ChangeState( College_Idle.Instance() );
		}
		
		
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
