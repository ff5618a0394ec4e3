/*
 * Sends the conversion request as soon as the state is entered, but only if the session state is
 * REQUEST_LOGINGSERVER, then moves to Convm_Idle. Execute does not retry, so if the check fails on
 * entry, nothing is sent while the entity stays here.
 */
using System;

public class Convm_Send: State<Convm> {
	private static Convm_Send m_instance ;
	
	public Convm_Send()
	{
	}

	public static Convm_Send Instance(){
				if (m_instance == null) {
						m_instance = new Convm_Send  ();
				}
				return m_instance;
		}
	
	public override void Enter( Convm entityType)
	{
		
		if(SessionPool.GetClientState(GameDatas.sGameState) == (int) LOGINSTATE.REQUEST_LOGINGSERVER)
		{
			ClientDeBug.gDebug("发送数据到服务器",this);
			
			entityType.CmdToServer((int) WSUBCODE.GR_CONVMLIFE);
			entityType.GetFSM().ChangeState(Convm_Idle.Instance());
		}
		
		base.Enter(entityType);
		
	}
	
	public override void Execute( Convm entityType)
	{
		

		
		base.Execute(entityType);
	}
	
	
	public override void Exit( Convm entityType)
	{
		
		
		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( Convm entityType , Telegram telegram )
	{
		

		
		return base.OnMessage(entityType,telegram);
	}
}
