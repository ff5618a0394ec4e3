/*
 * Sends the pending equipment request once the session has reached the game server. Each Execute
 * checks the client state, and only when it equals REQUEST_LOGINGSERVER does it send wSubCode and
 * move to ChangeEquip_Idle; otherwise it stays here and checks again on the next Execute.
 */
using System;

public class ChangeEquip_Send: State<ChangeEquip> {
	private static ChangeEquip_Send m_instance ;
	
	public ChangeEquip_Send()
	{

	}

	public static ChangeEquip_Send Instance(){
				if (m_instance == null) {
						m_instance = new ChangeEquip_Send  ();
				}
				return m_instance;
		}
	
	public override void Enter( ChangeEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( ChangeEquip entityType)
	{
		
		if(SessionPool.GetClientState(GameDatas.sGameState) == (int) LOGINSTATE.REQUEST_LOGINGSERVER)
		{
			ClientDeBug.gDebug("发送数据到服务器",this);
			
			// The same wSubCode later selects the success dialogue in ChangeEquip_Global.
			entityType.CmdToServer(entityType.wSubCode);
			entityType.GetFSM().ChangeState(ChangeEquip_Idle.Instance());
		}
		
		base.Execute(entityType);
	}
	
	
	public override void Exit( ChangeEquip entityType)
	{
		
		
		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( ChangeEquip entityType , Telegram telegram )
	{
		

		
		return base.OnMessage(entityType,telegram);
	}
}
