/*
 * Runs the salary claim for a GetPay entity as singleton states of its state machine. GetPay_Send
 * sends the request to the server once the session check passes, then moves to GetPay_Idle, which
 * leaves everything to the base State. Server replies arrive as telegrams in
 * GetPay_Global.OnMessage. Message 100 looks up the silver for the player's government level in
 * the local SQLite table and credits it, and message 101 decodes an error struct. Each handled
 * reply shows a dialog or logs, then releases the screen lock.
 */
using UnityEngine;
using Mono.Data.Sqlite;

#region 全局行为类******************************************************************

public class GetPay_Global : State<GetPay> 
{
	
  	private static GetPay_Global m_instance;
	
	public GetPay_Global (){ }
	/// <summary>
	/// Creates the single instance on the first call and returns it afterwards. The state holds no
	/// per-entity fields, so one object serves every GetPay.
	/// </summary>
	public static GetPay_Global Instance()
	{
		if (m_instance == null)
			m_instance = new GetPay_Global ();
		return m_instance;
	}
	
	public override void Enter (GetPay entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (GetPay entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (GetPay entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(GetPay entityType,Telegram telegram)
	{
		 Debug.Log("####################### "+telegram.Msg);
		 if(telegram.Msg == 100)
		{//官饷领取成功
			// Level 0 skips the lookup entirely and credits nothing.
			if(GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0){
				entityType.dialogue(100,"您没有官职,无法领取奖励!");
			}else{
			SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
			SqliteDataReader reader = ClientSqllite.db.SelectWhere("DT_GvrnmntInf",new string[]{"Level","ImmediatelySivers"},new string[]{"Level"},new string[]{"="},new string[]{GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel+""});
			int reard = 0;
			trans.Commit();
			// Each matching row calls UpdataViewUser with the amount as its last element and
			// overwrites reard, so the dialog shows the last row's value. With no matching row,
			// reard stays 0 and the dialog reports 0 silver.
			while(reader.Read()){
			reard = reader.GetInt32(reader.GetOrdinal("ImmediatelySivers"));
			entityType.UpdataViewUser(new int[]{5,0,reard});	
			}
			entityType.dialogue(100,"领取成功,获得"+reard+"银币");
			Debug.Log("领取官饷成功获得银币"+reard);
			}
			entityType.closeScreenLock();
			return true;
		}
		else if(telegram.Msg == 101)
		{
			//官饷领取失败
			
			SystemPackage dataPackage = (SystemPackage) telegram._BehaObj;
			CMD_GR_GetPayError msg = (CMD_GR_GetPayError)GameTools.BytesToStruct( dataPackage.dataObj, typeof(CMD_GR_GetPayError));
			// Error code 1 checks the government level again to choose between the no-post message
			// and the already-claimed message.
			if(msg.dwErrorCode == 1)
			{
				if(GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0){
					entityType.dialogue(100,"无法领取奖励!");
				}else{
				entityType.dialogue(100,"今日已领取!");	
				Debug.Log("错数错误（今日已领取）");
				}
				entityType.closeScreenLock();
				return true;
			}	
			if(msg.dwErrorCode == 9)
			{
				//数据库错误 或者其他错误
				Debug.Log("其它错误");
				entityType.closeScreenLock();
				return true ;
			}
		}
		// Reached by other message numbers and by 101 error codes other than 1 and 9. The screen
		// lock is not released on this path.
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
#region 行为状态类********************************************************
public class GetPay_Send: State<GetPay> {
	
  	private static GetPay_Send m_instance;
	
	public GetPay_Send (){ }
	public static GetPay_Send Instance()
	{
		if (m_instance == null)
			m_instance = new GetPay_Send ();
		return m_instance;
	}
	
	public override void Enter (GetPay entityType)
	{
		// Command 1 is sent and the machine moved to Idle only when GetClientState returns 4.
		// Otherwise the entity stays in Send and nothing is sent.
		if(SessionPool.GetClientState(GameDatas.sGameState ) == 4){
			ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(1);		
			entityType.GetFSM().ChangeState (GetPay_Idle.Instance());
		}
		base.Enter(entityType);
	}
	
	public override void Execute (GetPay entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (GetPay entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(GetPay entityType,Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
public class GetPay_Idle: State<GetPay> {
	
  	private static GetPay_Idle m_instance;
	
	public GetPay_Idle (){ }
	public static GetPay_Idle Instance()
	{
		if (m_instance == null)
			m_instance = new GetPay_Idle ();
		return m_instance;
	}
	
	public override void Enter (GetPay entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (GetPay entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (GetPay entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(GetPay entityType,Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
