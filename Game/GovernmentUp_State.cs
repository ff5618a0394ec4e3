/*
 * Drives the government-rank promotion flow for a GovernmentUp entity through four singleton
 * states. GovernmentUp_Send sends the request using the entity's wSubCode and switches to
 * GovernmentUp_Idle. The reply arrives as a Telegram handled by GovernmentUp_Global. On success it
 * raises the cached cbGovLevel, reads the new rank's row from the local DT_GvrnmntInf table and
 * pushes honor, silver and rank changes to the view; on error it shows a dialog chosen by error
 * code. The success path and each listed error case end with closeScreenLock, which releases the
 * UI.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class GovernmentUp_Global : State<GovernmentUp>
{
	static GovernmentUp_Global m_instance;

	public GovernmentUp_Global ()
	{
	}

	/// <summary>
	/// Lazily creates one shared instance; the state has no per-entity fields, so the same object
	/// serves every GovernmentUp entity.
	/// </summary>
	public static GovernmentUp_Global Instance()
	{
		if (m_instance == null) {
			m_instance = new GovernmentUp_Global ();
		}
		return m_instance;
	}

	public override void Enter (GovernmentUp entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (GovernmentUp entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (GovernmentUp entityType)
	{
		base.Exit (entityType);
	}
	
	/// <summary>
	/// Replies are matched by the sum of the main code MDM_GR_USER_ACT_NEW and a sub code; returns
	/// true when handled and otherwise defers to the base state, which also happens for an error
	/// code outside the four listed cases.
	/// </summary>
	public override bool OnMessage (GovernmentUp entityType, Telegram telegram)
	{
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_GOVENMENT_UP_SUCCESS) {
			Debug.Log ("升官成功");
			// The level is raised locally before the lookup, so the query below fetches the row of
			// the rank just reached; e.g. level 3 becomes 4 and the row with Level=4 is read.
			GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel += 1;
			
			
			SqliteTransaction dbtrans2 = ClientSqllite.db.SqlConnection().BeginTransaction();
			SqliteDataReader sqlexp = ClientSqllite.db.SelectWhere ("DT_GvrnmntInf", new string[]{"Level","Name","Glory","ImmediatelySivers"},  new string[]{"Level"}, new string[]{"="}, new string[]{GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel+""});
			dbtrans2.Commit();
			int glory = 0;
			int immediatelySivers = 0;
			string name=string.Empty;
			// Each matching row subtracts its Glory from honor, adds its ImmediatelySivers to
			// silver and refreshes the rank panel. With no matching row none of these happen and
			// the dialog shows an empty name and zeros; with several rows the last one supplies
			// the dialog values.
			while (sqlexp.Read()) {
				
				name=sqlexp.GetString(sqlexp.GetOrdinal("Name"));
				
				glory = sqlexp.GetInt32(sqlexp.GetOrdinal("Glory"));
			    immediatelySivers=sqlexp.GetInt32(sqlexp.GetOrdinal("ImmediatelySivers"));
				Debug.Log("荣誉 "+glory);
				entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.HONOR,(int)TYPE_QUANTITY.SUB_USE,glory});
				entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.SIL,(int)TYPE_QUANTITY.ADD_USE,immediatelySivers});
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.MSG_UPDATA_SYS_GUANZHI5,new int[]{3});
				
			}
			// The new rank level is written to the view with CHAGE whether or not a table row was
			// found.
			entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.GOVERNMENT ,(int)TYPE_QUANTITY.CHAGE,GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel});
			entityType.dialogue(100,"恭喜达到"+name+",消耗"+glory+"荣誉,获得"+immediatelySivers+"银币!");
		
			entityType.closeScreenLock();
			return true;
		}
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_GOVENMENT_UP_ERROR) {
			// The error payload is the packet's raw bytes converted to a CMD_GR_GovenmentUpError
			// struct.
			SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
			CMD_GR_GovenmentUpError error = (CMD_GR_GovenmentUpError)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_GovenmentUpError));
			int errorCode = (int)error.dwErrorCode;
			switch (errorCode) {
			case (int)CMD_GameServer.CMD_COMMON_UP_GOVERNMENT_ERROR_NO_ENOUGH_GLORY:
				SqliteTransaction dbtrans = ClientSqllite.db.SqlConnection().BeginTransaction();
				// The rank the player was trying to reach is the one above the current rank.
				SqliteDataReader sqlexp = ClientSqllite.db.SelectWhere ("DT_GvrnmntInf", new string[]{"Level","Name","Glory","ImmediatelySivers"},  new string[]{"Level"}, new string[]{"="}, new string[]{(GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel+1)+""});
				dbtrans.Commit();
				// Glory here is only the requirement of the next rank, shown to the player;
				// nothing is deducted on this path.
				int glory = 0;
				string name=string.Empty;
				while (sqlexp.Read()) {
					name=sqlexp.GetString(sqlexp.GetOrdinal("Name"));
					glory = sqlexp.GetInt32(sqlexp.GetOrdinal("Glory"));
				}
				entityType.dialogue(100,"升级'"+name+"'官职所需荣誉"+glory);
				entityType.closeScreenLock();

				Debug.Log ("荣誉不足");
				return true;
			// The required building level in this message is literal text, not read from data.
			case (int)CMD_GameServer.CMD_COMMON_UP_GOVERNMENT_ERROR_BUILDING_LIMIT:
				entityType.dialogue(100,"需要官邸等级达到40,才能升级到(少上造)");
			   entityType.closeScreenLock();
				
				Debug.Log ("官邸等级不足");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_UP_GOVERNMENT_ERROR_TARGET:
				entityType.dialogue(100,"您已经是最高官职啦!");
				entityType.closeScreenLock();
				
				Debug.Log ("官职已达到最大");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_UP_GOVERNMENT_ERROR_OTHER:
			   entityType.dialogue(100,"升级官职失败,请重试");
				entityType.closeScreenLock();
				

				Debug.Log ("其它错误 ");
				return true;
			}
		}
		return base.OnMessage (entityType, telegram);
	}




}
/// <summary>
/// Adds no handling of its own; every override defers to the base State&lt;GovernmentUp&gt;.
/// </summary>
public class GovernmentUp_UiUpdata : State<GovernmentUp>
{
	static GovernmentUp_UiUpdata m_instance;
	
	public GovernmentUp_UiUpdata ()
	{
	}
	
	public static GovernmentUp_UiUpdata Instance()
	{
		if (m_instance == null) {
			m_instance = new GovernmentUp_UiUpdata ();
		}
		return m_instance;
	}
	
	public override void Enter (GovernmentUp entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (GovernmentUp entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (GovernmentUp entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (GovernmentUp entityType, Telegram telegram)
	{
	
		return base.OnMessage (entityType, telegram);
	}
	
	

	

}
public class GovernmentUp_Send : State<GovernmentUp>
{
	static GovernmentUp_Send m_instance;

	public GovernmentUp_Send ()
	{
	}

	public static GovernmentUp_Send Instance()
	{
		if (m_instance == null) {
			m_instance = new GovernmentUp_Send ();
		}
		return m_instance;
	}

	/// <summary>
	/// Sends only if the session state is GR_SYNC_ALL_COMPLETE at entry; otherwise nothing is sent
	/// and the machine stays in this state, since Execute does not repeat the check.
	/// </summary>
	public override void Enter (GovernmentUp entityType)
	{
		if (SessionPool.GetClientState (GameDatas.sGameState) == CONNET_INFO.GR_SYNC_ALL_COMPLETE) {
			
			ClientDeBug.gDebug ("发送数据到服务器", this);
			entityType.CmdToServer (entityType.wSubCode);
			// Switching to idle right after sending keeps the request from going out again; the
			// reply is handled by the global state.
			entityType.GetFSM ().ChangeState (GovernmentUp_Idle.Instance ());
		}
		base.Enter (entityType);
	}

	public override void Execute (GovernmentUp entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (GovernmentUp entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (GovernmentUp entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}

/// <summary>
/// Resting state after a send; every override defers to the base State&lt;GovernmentUp&gt;.
/// </summary>
public class GovernmentUp_Idle : State<GovernmentUp>
{
	static GovernmentUp_Idle m_instance;

	public GovernmentUp_Idle ()
	{
	}

	public static GovernmentUp_Idle Instance()
	{
		if (m_instance == null) {
			m_instance = new GovernmentUp_Idle ();
		}
		return m_instance;
	}

	public override void Enter (GovernmentUp entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (GovernmentUp entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (GovernmentUp entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (GovernmentUp entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
