/*
 * Runs equipment repair for a RepairEquip entity as singleton states. RepairEquip_Send sends the
 * request and moves to RepairEquip_Idle, and replies are handled in RepairEquip_Global.OnMessage.
 * On success (100) it computes the silver spent from the equipment's level and missing durability,
 * restores the durability in the local bag copy, and moves to RepairEquip_UpdateAttribyte. That
 * state's Execute refreshes one attribute panel chosen by currentBtnType and returns to Idle.
 * Messages 101, 102 and 104 show a dialog, and each handled reply rebuilds the back-navigation
 * array and releases the screen lock.
 */
using UnityEngine;
using Mono.Data.Sqlite;

#region 全局行为类******************************************************************

public class RepairEquip_Global : State<RepairEquip> 
{
	
  	private static RepairEquip_Global m_instance;
	
	public RepairEquip_Global (){ }
	/// <summary>
	/// One lazily created instance is shared by every RepairEquip entity, since the state keeps no
	/// per-entity fields.
	/// </summary>
	public static RepairEquip_Global Instance()
	{
		if (m_instance == null)
			m_instance = new RepairEquip_Global ();
		return m_instance;
	}
	
	public override void Enter (RepairEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (RepairEquip entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (RepairEquip entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(RepairEquip entityType,Telegram telegram)
	{
		if(telegram.Msg == 100 )
		{
			//装备修理成功

			
			entityType.initBackNaviGationArray();
			
		int lvl = 0;
		string eqpName = string.Empty;
		int  maxDur = 0;
		// Current durability is read before the slot is overwritten with the maximum below,
		// because the cost depends on the difference.
		int currDur = GameDatas.tServerUserData.c_gr_iteminf[entityType.cbBagIndex].wDurability;	
	 	SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT Name,Durability,Level FROM DT_EqpmntInf WHERE ID ='" +entityType.dwEquipId+ "'");
		while(reader.Read()){//数据的读取
			eqpName = reader.GetString(reader.GetOrdinal("Name"));
			maxDur = reader.GetInt32( reader.GetOrdinal("Durability") );  
			lvl = reader.GetInt32(reader.GetOrdinal("Level"));
			}
		// Cost is level times missing durability: level 3, maximum 100 and current 60 give 3 × 40
		// = 120 silver. With no matching row, lvl and maxDur stay 0, so res is 0 and the slot's
		// durability is written as 0.
		int res = lvl*(maxDur-currDur);			
		entityType.UpdataViewUser(new int[]{5,1,res});	
		GameDatas.tServerUserData.c_gr_iteminf[entityType.cbBagIndex].wDurability = (ushort)maxDur;
		entityType.dialogue(100,"修理"+eqpName+"成功,消耗"+res+"银币");
		
		Debug.Log(" 修理成功 ");
		
		// Success returns before the field reset at the end, so dwEquipId and the selected item
		// position stay set for RepairEquip_UpdateAttribyte to use.
		entityType.GetFSM().ChangeState(RepairEquip_UpdateAttribyte.Instance());
	
		entityType.closeScreenLock();
		return true;
		}
		else if(telegram.Msg == 101)
		{
			//不需要修理
			
			entityType.initBackNaviGationArray();
			entityType.closeScreenLock();
			entityType.dialogue(100,"该装备无需修理哦亲!");
			Debug.Log("装备没有损坏");
			return true ;
		}
		else if(telegram.Msg == 102)
		{
			//银币不足 无法支付
			entityType.initBackNaviGationArray();
			entityType.closeScreenLock();
			entityType.dialogue(100,"银币不足,无法修理装备!");
			Debug.Log("银币不足");
			return true ;
		}
		else if(telegram.Msg == 104)
		{
			//数据库查询异常
			entityType.initBackNaviGationArray();
			entityType.dialogue(100,"9-数据库查询异常");
			SystemPackage dataPackage = (SystemPackage) telegram._BehaObj;
			CMD_GR_RepairError msg = (CMD_GR_RepairError)GameTools.BytesToStruct( dataPackage.dataObj, typeof(CMD_GR_RepairError));
			// Error ID 9 releases the screen lock and returns here. Any other ID releases the lock
			// and falls through to the field reset.
			if(msg.dwErrorID == 9)
			{
				entityType.closeScreenLock();
				Debug.Log("9-数据库查询异常");
				return true ;
			}
			entityType.closeScreenLock();
		

		}
		// Reached by message 104 with an error ID other than 9 and by any unhandled message
		// number. It clears the selected equipment and bag slot on the entity and its item store
		// before handing off to the base handler.
		entityType.dwEquipId = -1;
		entityType.cbBagIndex = -1;
		entityType._itemSave._slelect_itemPos = -1;
		entityType._itemSave._slelect_itemId = -1;
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
#region 行为状态类********************************************************
public class RepairEquip_UpdateAttribyte: State<RepairEquip> {
	
  	private static RepairEquip_UpdateAttribyte m_instance;
	
	public RepairEquip_UpdateAttribyte (){ }
	public static RepairEquip_UpdateAttribyte Instance()
	{
		if (m_instance == null)
			m_instance = new RepairEquip_UpdateAttribyte ();
		return m_instance;
	}
	
	public override void Enter (RepairEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (RepairEquip entityType)
	{
	
		// Button types 0, 1 and 2 refresh _EquipAttribute, _DoffAtrribute and _WearAttribute
		// respectively, each with its matching ContinatMul. Any other value refreshes none.
		switch(entityType.currentBtnType){
		case 0:
			entityType._itemSave._EquipAttribute.UpdateAttribute(entityType.dwEquipId,entityType._itemSave._slelect_itemPos,entityType._itemSave._SetContinatMul,false);
			break;
		case 1:
			entityType._itemSave._DoffAtrribute.UpdateAttribute(entityType.dwEquipId,entityType._itemSave._slelect_itemPos,entityType._itemSave._DoffContinatMul,false);
			break;
		case 2:
			entityType._itemSave._WearAttribute.UpdateAttribute(entityType.dwEquipId,entityType._itemSave._slelect_itemPos,entityType._itemSave._WearContinatMul,false);
			break;
		}
		//标志位还原
		entityType.currentBtnType =-1;
	
		// After one refresh the state returns to Idle, so the attribute update runs once per
		// successful repair.
		entityType.GetFSM().ChangeState(RepairEquip_Idle.Instance());
		base.Execute(entityType);
	}
	
	public override void Exit (RepairEquip entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(RepairEquip entityType,Telegram telegram)
	{
		
		return base.OnMessage(entityType, telegram);
	}
}
public class RepairEquip_Send: State<RepairEquip> {
	
  	private static RepairEquip_Send m_instance;
	
	public RepairEquip_Send (){ }
	public static RepairEquip_Send Instance()
	{
		if (m_instance == null)
			m_instance = new RepairEquip_Send ();
		return m_instance;
	}
	
	public override void Enter (RepairEquip entityType)
	{
		// Command 1 is sent and the machine moved to Idle only when GetClientState returns 4.
		// Otherwise the entity stays in Send and nothing is sent.
		if(SessionPool.GetClientState(GameDatas.sGameState ) == 4){
			ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(1);		
			entityType.GetFSM ().ChangeState (RepairEquip_Idle.Instance());
		}
		base.Enter(entityType);
	}
	
	public override void Execute (RepairEquip entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (RepairEquip entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(RepairEquip entityType,Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
public class RepairEquip_Idle: State<RepairEquip> {
	
  	private static RepairEquip_Idle m_instance;
	
	public RepairEquip_Idle (){ }
	public static RepairEquip_Idle Instance()
	{
		if (m_instance == null)
			m_instance = new RepairEquip_Idle ();
		return m_instance;
	}
	
	public override void Enter (RepairEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (RepairEquip entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (RepairEquip entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(RepairEquip entityType,Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
