/*
 * Runs the training flow for a Training entity: Training_Send sends SUB_GR_TRAINING and switches
 * to Training_Idle, and Training_Global processes the success or error reply. On success the reply
 * struct is cached, the experience gain and energy cost are read from the local DT_ArnInf table
 * for the current arena level, and the cached hero level is advanced by cbLevelUp. A level change
 * updates HP, max HP and arena experience, while no change adds experience; both paths subtract
 * energy. Each error code shown maps to a dialog.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class Training_Global : State<Training>
{
	static Training_Global m_instance;
	
	public Training_Global ()
	{
	}

	/// <summary>
	/// Lazily creates one shared instance; the state has no per-entity fields, so the same object
	/// serves every Training entity.
	/// </summary>
	public static Training_Global Instance()
	{
		if (m_instance == null) {
			m_instance = new Training_Global ();
		}
		return m_instance;
	}

	public override void Enter (Training entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (Training entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (Training entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Training entityType, Telegram telegram)
	{
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_TRAINING_SUCCESS) {
			SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
			CMD_GR_TrainingSuccess info = (CMD_GR_TrainingSuccess)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_TrainingSuccess));
			// The reply is cached in GameDatas before the level cap check, so it is stored even
			// when the cap path returns early.
			GameDatas.tServerUserData.cmd_gr_trainingSucess = info;
			int mLevel = 0;
			int affect = 0;
			int nexp=0;
			int youhao =0;//记录消耗
			
			// At level 40 or above only the cap message is shown; this path releases the
			// screen lock and returns.
			if (GameDatas.tServerUserData.c_gr_l.dwLevel >= 40) {
				entityType.closeScreenLock();
				entityType.dialogue(100,"已达到最高等级!");
				return true;
			} else {
				mLevel = 0;
				affect = 0;
				nexp=0;
			// Gain and cost come from the row keyed by the arena building level, not the hero
			// level; if no row matches both stay 0, and with several rows the last one wins.
			mLevel=GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel;
			SqliteDataReader sqlHp=ClientSqllite.db.SelectWhere("DT_ArnInf",new string[]{"ConsumptionEnergy,AddExp"},new string[]{"Level"},new string[]{"="},new string[]{mLevel+""});
			while(sqlHp.Read()){
				nexp = sqlHp.GetInt32(sqlHp.GetOrdinal("AddExp"));
				youhao = sqlHp.GetInt32(sqlHp.GetOrdinal("ConsumptionEnergy"));
			}
			
			
			
			// cbLevelUp is added to the cached level, so affect holds the level after this
			// training; e.g. level 12 with cbLevelUp 1 gives 13.
			GameDatas.tServerUserData.c_gr_l.dwLevel+=info.cbLevelUp;
			Debug.LogWarning(" cbLevelUp %%%%%%% "+info.cbLevelUp);
			affect=(int)GameDatas.tServerUserData.c_gr_l.dwLevel;
			// A nonzero cbLevelUp takes the level-up path: HP grows by dwFillHp and arena
			// experience is replaced by dwLevaeExps, while nexp is not added.
			if (info.cbLevelUp != 0) {
				entityType.UpdataeGameAudio((MUSIC)MUSIC3.英雄升级);
				//如果升级
				GameDatas.tServerUserData.c_gr_l.dwMaxHp = info.dwMaxHp;
				entityType.UpdataViewUser (new int[]{(int)PERSON_DATA.HP, (int)TYPE_QUANTITY.ADD_USE, (int)info.dwFillHp});
				GameDatas.tServerUserData.c_gr_arenasave.dwExps=info.dwLevaeExps;
			
				entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.ENERGY,(int)TYPE_QUANTITY.SUB_USE,youhao});
				entityType.UpdataViewItem (NAVIGATION_MESSAGE.MSG_UPDATA_SYS_RENWU3, new int[]{10});
				entityType.dialogue (100, "升级英雄等级至"+affect+"成功,花费"+youhao+"能量!");
				// Clears the skill info cached on the entity's college object whenever the hero
				// level changes.
				entityType._college.cmd_gr_skillinfo=null;
				
				//新手任务
				if(GameDatas.tServerUserData._CMD_GR_TeachState.State<NewUserTask.skipNumber){
					int mBLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
					if (mBLevel==10 && affect >= 10) {
						MessageDispatcher.Instance().DispatchMessage(0.000000000001F,-1,(int)UI_NEWUSER.MSG_NEWUSER_LEVEL_MESSAEG,8,null,-1,null);
					}
				}

				// Reaching exactly level 13 dispatches the same message with value 9; both checks
				// can fire for one reply when the college is at level 10.
				if (GameDatas.tServerUserData._CMD_GR_TeachState.State<NewUserTask.skipNumber && affect==13) {
					MessageDispatcher.Instance().DispatchMessage(0.000000000001F,-1,(int)UI_NEWUSER.MSG_NEWUSER_LEVEL_MESSAEG,9,null,-1,null);
					Debug.LogWarning("已经升级到13级别了###################################");
				}

			} else {
				// Without a level change, nexp from the table is added to experience; the same
				// energy cost and panel refresh apply.
				entityType.UpdataViewUser (new int[]{(int)PERSON_DATA.EXP, (int)TYPE_QUANTITY.ADD_USE, nexp});
				entityType.UpdataViewUser(new int[]{(int)PERSON_DATA.ENERGY,(int)TYPE_QUANTITY.SUB_USE,youhao});			
				entityType.UpdataViewItem (NAVIGATION_MESSAGE.MSG_UPDATA_SYS_RENWU3, new int[]{10});
				entityType.dialogue (100, "修炼成功,获得"+nexp+"经验,花费"+youhao+"能量!");
			}
			
			Debug.Log ("还有多少秒可已充满CD时间 "+info.dwChangeFullSecond);
			
			// isTraining is set only on this success path, never by the error handler.
			entityType.isTraining = true;
			
			entityType.closeScreenLock();
			return true;
			}
		}
		
		if (telegram.Msg == (int)CMD_GameServer.MDM_GR_USER_ACT_NEW + (int)CMD_GameServer.SUB_GR_TRAINING_ERROR) {
			SystemPackage mPacket = (SystemPackage)telegram._BehaObj;
			CMD_GR_TrainingError error = (CMD_GR_TrainingError)GameTools.BytesToStruct (mPacket.dataObj,typeof(CMD_GR_TrainingError));
			int errorCode = (int)error.dwErrorCode;
			// Each listed code releases the screen lock before its dialog. ARN_LIMITED names the
			// next arena level, e.g. arena level 20 prints 21. Any other code still returns true,
			// with no dialog and no closeScreenLock.
			switch (errorCode) {
			case (int)CMD_GameServer.CMD_COMMON_GR_TRAINING_ERROR_NO_FREE_ENERGY:
				entityType.closeScreenLock();
				
				entityType.dialogue(100,"能量不足!");
				
				
				Debug.Log ("能量不足");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_TRAINING_ERROR_NO_ENOUGH_LEVEL_PRACTICE_TIME:
				entityType.closeScreenLock();
				
				entityType.dialogue(100,"英雄升级CD时间不足,请点击CD清除按钮来清除CD!");
				
				
				Debug.Log ("CD不足");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_TRAINING_ERROR_OTHER:
				entityType.closeScreenLock();
				
				entityType.dialogue(100,"请重试!");
				
				
				Debug.Log ("其它错误");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_TRAINING_ERROR_LEVEL_FULL:
				
				entityType.closeScreenLock();
				
				entityType.dialogue(100,"已达到最高等级!");
				
				Debug.Log ("满级了");
				return true;
			case (int)CMD_GameServer.CMD_COMMON_GR_TRAINING_ERROR_ARN_LIMITED:
				int mlevelBg = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel;
				entityType.closeScreenLock();
				entityType.dialogue(100,"英雄等级不能高过竞技场等级!请先升至"+(mlevelBg+1)+"级竞技场!");
				
				Debug.Log ("不能超过竞技场等级");
				return true;
			}
			
			return true;
		}
		
		return base.OnMessage (entityType, telegram);
	}





}
public class Training_Send : State<Training>
{
	static Training_Send m_instance;
	
	public Training_Send ()
	{
	}

	public static Training_Send Instance()
	{
		if (m_instance == null) {
			m_instance = new Training_Send ();
		}
		return m_instance;
	}

	public override void Enter (Training entityType)
	{
		// Sends only if the session state is GR_SYNC_ALL_COMPLETE at entry; otherwise nothing is
		// sent and the machine stays here, since Execute does not repeat the check.
		if (SessionPool.GetClientState (GameDatas.sGameState) == CONNET_INFO.GR_SYNC_ALL_COMPLETE) {
			
			ClientDeBug.gDebug ("发送数据到服务器", this);
			entityType.CmdToServer (CMD_GameServer.SUB_GR_TRAINING);
			// Moving to idle right after sending keeps the request from going out twice; the reply
			// is handled by the global state.
			entityType.GetFSM ().ChangeState (Training_Idle.Instance ());
		}
		base.Enter (entityType);
	}

	public override void Execute (Training entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (Training entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Training entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}

/// <summary>
/// Resting state after a send; every override defers to the base State&lt;Training&gt;.
/// </summary>
public class Training_Idle : State<Training>
{
	static Training_Idle m_instance;

	public Training_Idle ()
	{
	}

	public static Training_Idle Instance()
	{
		if (m_instance == null) {
			m_instance = new Training_Idle ();
		}
		return m_instance;
	}

	public override void Enter (Training entityType)
	{
		base.Enter (entityType);
	}

	public override void Execute (Training entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (Training entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (Training entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
