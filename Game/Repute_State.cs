/*
 * Handles the repute flow for a Repute entity: Repute_Send transmits the raise request and moves
 * to Repute_Idle, and Repute_Global interprets three reply kinds. An info reply replaces the
 * cached CMD_GR_ReputeInfo in GameDatas. A success reply updates the cached repute value and
 * deducts the cost, an inventory item or silver, chosen by the entity's ReputeId. An error reply
 * shows a dialog chosen by error code. The success path and the listed error cases finish with
 * closeScreenLock, releasing the UI.
 */
using UnityEngine;

public class Repute_Global : State<Repute>
{
	static Repute_Global m_instance;

	public Repute_Global ()
	{
	}

	/// <summary>
	/// Lazily creates one shared instance; the state has no per-entity fields, so the same object
	/// serves every Repute entity.
	/// </summary>
	public static Repute_Global Instance()
	{
		if (m_instance == null) {
			m_instance = new Repute_Global ();
		}
		return m_instance;
	}

	public override void Enter (Repute entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (Repute entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (Repute entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Repute entityType, Telegram telegram)
	{
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_REPUTE_INFO) {
			SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
			CMD_GR_ReputeInfo info = (CMD_GR_ReputeInfo)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_ReputeInfo));
			// The whole struct replaces the cached copy; later success replies add to its
			// reputeSave array in place.
			GameDatas.tServerUserData._cmd_gr_reputeInfoSave = info;
			// Entries are logged with a 1-based id, so entry 0 appears as id 1.
			for(int i=0;i<info.reputeSave.Length;i++){
				Debug.Log("声望的id "+(i+1)+" 声望的数据 "+info.reputeSave[i]);
			}
			// Only delegateType 0 or 2 refreshes the GUIZU2 panel; any other value stores the data
			// with no view update.
			switch (entityType.delegateType) {
			case 0:
				entityType.UpdataViewItem (NAVIGATION_MESSAGE.MSG_UPDATA_SYS_GUIZU2, new int[]{5});
				break;
			case 2:
				entityType.UpdataViewItem (NAVIGATION_MESSAGE.MSG_UPDATA_SYS_GUIZU2, new int[]{5});
				break;
			}
			return true;
		}
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_REPUTE_SUCCESS) {
			Debug.Log ("增加声望成功");
			// The cost branch is chosen from the entity's own ReputeId, not from the reply. Ids
			// other than 5 and 6 make no local change but still refresh the panel and release the
			// lock.
			int reputeId = entityType.ReputeId;
			switch (reputeId) {
			case 5://邪恶精华
				Debug.Log ("扣除物品.................000");
				entityType.dialogue(100,"增加声望成功,消耗物品一个邪恶精华!");
				SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
				CMD_GR_ReputeSuccess success = (CMD_GR_ReputeSuccess)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_ReputeSuccess));
				Debug.LogWarning("邪恶精华位置"+success.dwItemPos);
				// dwItemPos indexes c_gr_iteminf directly, and every field of that slot is zeroed
				// to empty it locally.
				int index = (int)success.dwItemPos;
				GameDatas.tServerUserData.c_gr_iteminf[index].dwItemId = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].wDurability = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteBagPos = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock1 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock2 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock3 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock4 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock5 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock6 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock7 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock8 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock9 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].byteSock10 = 0;
				GameDatas.tServerUserData.c_gr_iteminf[index].dwStandSecond = 0;
				// reputeSave is indexed by the repute id itself and grows by a fixed 100 per
				// success; e.g. 250 becomes 350.
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[5]+=100;
				break;
			case 6://银币
				Debug.Log ("扣除银币.................");
				entityType.dialogue(100,"增加声望成功,消耗"+10000+"银币!");
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[6]+=100;
				// The silver cost of 10000 is a fixed local amount matching the dialog text, not a
				// value taken from the reply.
				entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.SIL,(int)TYPE_QUANTITY.SUB_USE_BUCKLE,10000});
				break;
			}
			entityType.UpdataViewItem(NAVIGATION_MESSAGE.MSG_UPDATA_SYS_GUIZU3,new int[]{5});
			entityType.closeScreenLock();
			return true;
		}
		
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_REPUTE_ERROR) {
			SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
			CMD_GR_ReputeError error = (CMD_GR_ReputeError)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_ReputeError));
			int errorCode = (int)error.wErrorCode;
			
			switch (errorCode) {
			// Code 1 is compared as a literal. Its dialog depends on wReputeId from the error
			// packet, 5 or 6; any other id shows no dialog but still releases the lock.
			case 1:
				int reputeId = (int)error.wReputeId;
				switch(reputeId){
				case 5:
					entityType.dialogue(100,"增加声望失败,缺少道具邪恶精华!");
					break;
				case 6:
					entityType.dialogue(100,"增加声望失败,资源银币不足!");
					break;
				}
				
				Debug.Log ("增加声望 资源不足"+error.wReputeId); 
				Debug.Log ("增加声望 资源不足"+error.wErrorCode);
				entityType.closeScreenLock();
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_REPUTE_OTHER:
				entityType.dialogue(100,"增加声望 其他错误");
				Debug.Log ("增加声望 其他错误"+error.wReputeId); 
				Debug.Log ("增加声望 其他错误"+error.wErrorCode);
				entityType.closeScreenLock();
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_REPUTE_NO_SUCH_ID:
				entityType.dialogue(100,"增加声望 错误的声望ID");
				Debug.Log ("增加声望 错误的声望ID"+error.wReputeId); 
				Debug.Log ("增加声望 错误的声望ID"+error.wErrorCode);
				entityType.closeScreenLock();
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_REPUTE_DB_NOT:
				entityType.dialogue(100,"增加声望 数据库错误");
				Debug.Log ("增加声望 数据库错误"+error.wReputeId); 
				Debug.Log ("增加声望 数据库错误"+error.wErrorCode);
				entityType.closeScreenLock();
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_REPUTE_FULL:
				entityType.dialogue(100,"当前声望已满!");
				Debug.Log ("增加声望 声望已满"+error.wReputeId); 
				Debug.Log ("增加声望 声望已满"+error.wErrorCode);
				entityType.closeScreenLock();
				return true;
			}
			
		}
		// Error codes outside the listed cases, and all other messages, fall through to the base
		// state without a closeScreenLock call here.
		return base.OnMessage (entityType, telegram);
	}
	
}
/// <summary>
/// Sends the raise request for ReputeId (sub 1, which packs CMD_GR_ReputeType) only once the
/// session has finished syncing, then moves to idle, so the request goes out a single time.
/// </summary>
public class Repute_Send : State<Repute>
{
	static Repute_Send m_instance;

	public Repute_Send ()
	{
	}

	public static Repute_Send Instance()
	{
		if (m_instance == null) {
			m_instance = new Repute_Send ();
		}
		return m_instance;
	}

	public override void Enter (Repute entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (Repute entityType)
	{
		// The check runs on every Execute, so a send held back by an unfinished sync is tried
		// again on later updates.
		if (SessionPool.GetClientState (GameDatas.sGameState) == CONNET_INFO.GR_SYNC_ALL_COMPLETE) {
			
			ClientDeBug.gDebug ("发送数据到服务器", this);
			
			entityType.CmdToServer ((int)SUB_GR_REPUTE.SUB_GR_REPUTE);
			entityType.GetFSM ().ChangeState (Repute_Idle.Instance ());
		}
		base.Execute (entityType);
	}
	
	public override void Exit (Repute entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Repute entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}

/// <summary>
/// Resting state after a send; every override defers to the base State&lt;Repute&gt;.
/// </summary>
public class Repute_Idle : State<Repute>
{
	static Repute_Idle m_instance;

	public Repute_Idle ()
	{
	}

	public static Repute_Idle Instance()
	{
		if (m_instance == null) {
			m_instance = new Repute_Idle ();
		}
		return m_instance;
	}

	public override void Enter (Repute entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (Repute entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (Repute entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Repute entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
