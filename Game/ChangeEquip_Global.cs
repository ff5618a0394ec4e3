/*
 * Handles the server's replies to equipment requests for a ChangeEquip entity, using one shared
 * state whose OnMessage branches on the telegram's message type. When an item extraction succeeds,
 * it decodes the reply, rewrites the destination and source bag slots in
 * GameDatas.tServerUserData, and hands off to ChangeEquip_UpdateItemSaveSYS. When an equip or
 * unequip succeeds, it applies the max HP change, stores the reply and hands off to
 * ChangeEquip_UpdateItemSave. Every handled branch shows a dialogue or writes a log, closes the
 * screen lock and returns true; other messages go to the base State handler.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
public class ChangeEquip_Global: State<ChangeEquip> {
	private static ChangeEquip_Global m_instance ;
	
	public ChangeEquip_Global()
	{

	}

	/// <summary>
	/// Creates the single instance on the first call and returns it after that. The class keeps no
	/// per-entity field, so this one instance serves every ChangeEquip, and all entity data lives
	/// on the ChangeEquip passed in.
	/// </summary>
	public static ChangeEquip_Global Instance(){
				if (m_instance == null) {
						m_instance = new ChangeEquip_Global  ();
				}
				return m_instance;
		}
	
	public override void Enter( ChangeEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( ChangeEquip entityType)
	{

		
		base.Execute(entityType);

	}
	
	
	public override void Exit( ChangeEquip entityType)
	{


		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( ChangeEquip entityType , Telegram telegram )
	{
		//提取物品返回
		if(telegram.Msg == (int)MSG_TYPE.MSG_EQUIP_SUCCESS)
		{

			// The payload arrives as a SystemPackage whose dataObj bytes are converted into the
			// reply struct; the cast throws if _BehaObj holds any other type.
			SystemPackage systemPackage = (SystemPackage) telegram._BehaObj; 
			
			CMD_GR_TakeSysItemSuccess cmd_gr_TakeSysItemSuccess = (CMD_GR_TakeSysItemSuccess)GameTools.BytesToStruct(  systemPackage.dataObj,
			                                                                                                    typeof(CMD_GR_TakeSysItemSuccess));

			// Stored on the entity because ChangeEquip_UpdateItemSaveSYS later reads cbDstPos from
			// it to refresh the destination slot.
			entityType.cmd_gr_TakeSysItemSuccess = cmd_gr_TakeSysItemSuccess;

			
			string getName = string.Empty;
			int Durability = 0;
			// Name and durability come from the local equipment table, looked up by the source
			// equipment ID of the original request rather than from the reply. If several rows
			// match, the last one read wins; if none match, the name stays empty and durability
			// stays 0.
			SqliteDataReader reader = ClientSqllite.db.ExecuteQuery ("SELECT Name,Durability FROM DT_EqpmntInf WHERE ID ='" +entityType.cmd_gr_RequestInlay.dwSrcEquipId  +"'");
			while (reader.Read ()) {
				getName = reader.GetString (reader.GetOrdinal ("Name"));
				Durability = reader.GetInt32 (reader.GetOrdinal ("Durability"));
			}

			// The destination bag slot chosen by the server now holds the extracted item: its
			// position, the requested equipment ID, and the table durability cut to ushort.
			GameDatas.tServerUserData.c_gr_iteminf[cmd_gr_TakeSysItemSuccess.cbDstPos] .byteBagPos = cmd_gr_TakeSysItemSuccess.cbDstPos;
			GameDatas.tServerUserData.c_gr_iteminf[cmd_gr_TakeSysItemSuccess.cbDstPos] .dwItemId =  entityType.cmd_gr_RequestInlay.dwSrcEquipId;
			GameDatas.tServerUserData.c_gr_iteminf[cmd_gr_TakeSysItemSuccess.cbDstPos] .wDurability = (ushort)Durability;



			// The source slot keeps its position but is emptied: item ID, dwStandSecond,
			// durability and all ten sockets are set to 0.
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteBagPos = entityType.cmd_gr_RequestInlay.cbSrcIndex;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex].dwItemId = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex].dwStandSecond = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex].wDurability = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock1 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock2 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock3 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock4 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock5 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock6 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock7 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock8 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock9 = 0;
			GameDatas.tServerUserData.c_gr_iteminf[entityType.cmd_gr_RequestInlay.cbSrcIndex] .byteSock10 = 0;

			Debug.Log(" "+cmd_gr_TakeSysItemSuccess.cbDstPos +" "+entityType.cmd_gr_RequestInlay.dwDesEquipId);
			entityType.dialogue(100,"提取"+getName+"成功,并占用1个背包位置!");

				
				// The state change comes after both slots are rewritten, so the updateItem calls
				// on cbDstPos and cbSrcIndex in the next state see the new data.
				entityType.GetFSM().ChangeState(ChangeEquip_UpdateItemSaveSYS.Instance());
				entityType.closeScreenLock();
				
				return true;




		}
		else if(telegram.Msg == (int)MSG_TYPE.MSG_EQUIP_BROKENERROR )
		{
		
			
			entityType.dialogue(100,"提取失败,装备过期已经超过48小时!");
			entityType.closeScreenLock();
			return true;
		}
		//物品转换返回成功
		else if(telegram.Msg == (int)MSG_TYPE.MSG_CHANGEITEM_SUCCESS)
		{
			entityType._item_save._dataTime = 0;
			SystemPackage systemPackage = (SystemPackage) telegram._BehaObj; 

			CMD_GR_ChangeEquipSucess cmd_gr_changeEquipSucess = (CMD_GR_ChangeEquipSucess) GameTools.BytesToStruct(  systemPackage.dataObj,
			                                                                                                        typeof(CMD_GR_ChangeEquipSucess));

			Debug.LogWarning("cmd_gr_changeEquipSucess @@@@@@ "+cmd_gr_changeEquipSucess.cbItemPos);
			entityType.cmd_gr_changeEquipSucess = cmd_gr_changeEquipSucess;

			int hpChanged = cmd_gr_changeEquipSucess.nHpChanged;
			// hpChanged is negative when the removed gear gave more HP. The cast to uint then
			// wraps, and in the default unchecked context the sum wraps back, so a dwMaxHp of 500
			// with a change of -20 gives 480.
			GameDatas.tServerUserData.c_gr_l.dwMaxHp = GameDatas.tServerUserData.c_gr_l.dwMaxHp + (uint)hpChanged;

			Debug.Log(" 新换的装备提供生命值 - 卸下的装备提供生命值） "+hpChanged+" 最大Hp"+GameDatas.tServerUserData.c_gr_l.dwMaxHp);
			//UI
			
			if(hpChanged>0)
			{

				// The HP view is refreshed only for a gain; a loss or zero change still updates
				// dwMaxHp but sends no view update.
				entityType.UpdataViewUser(
					new int[]{ 1,	1,hpChanged});
			}

			string getName = string.Empty;

			
			// The hand-off to ChangeEquip_UpdateItemSave relies on cmd_gr_changeEquipSucess stored
			// above; the name lookup and dialogue below still run within this call.
			entityType.GetFSM().ChangeState(ChangeEquip_UpdateItemSave.Instance());
			
			// wSubCode is the request kind that ChangeEquip_Send sent. Codes 1 and 2 look up the
			// source equipment's name and report an equip, and code 3 looks up the destination
			// equipment's name and reports an unequip. Any other code shows no dialogue, but the
			// lock is still released.
			switch(entityType.wSubCode)
			{
			case 1:
			{
				SqliteDataReader reader = ClientSqllite.db.ExecuteQuery ("SELECT Name FROM DT_EqpmntInf WHERE ID ='" +entityType.cmd_gr_RequestInlay.dwSrcEquipId  +"'");
				while (reader.Read ()) {
					getName = reader.GetString (reader.GetOrdinal ("Name"));
				}
				entityType.dialogue(100,"装备"+getName+"成功!");
			}
				break;
			case 2:
			{
				SqliteDataReader reader = ClientSqllite.db.ExecuteQuery ("SELECT Name FROM DT_EqpmntInf WHERE ID ='" +entityType.cmd_gr_RequestInlay.dwSrcEquipId  +"'");
				while (reader.Read ()) {
					getName = reader.GetString (reader.GetOrdinal ("Name"));
				}
				entityType.dialogue(100,"装备"+getName+"成功!");
			}
				break;
			case 3:
			{
				SqliteDataReader reader = ClientSqllite.db.ExecuteQuery ("SELECT Name FROM DT_EqpmntInf WHERE ID ='" +entityType.cmd_gr_RequestInlay.dwDesEquipId  +"'");
				while (reader.Read ()) {
					getName = reader.GetString (reader.GetOrdinal ("Name"));
				}
				entityType.dialogue(100,"卸下"+getName+"成功!");
			}
				break;
				
			}
			Debug.Log( " 装备成功 ");
			entityType.closeScreenLock();
		
			return true;
		}
		else if( telegram.Msg == (int) MSG_TYPE.MSG_CHANGEITEM_NO)
		{

			//UI
			entityType.dialogue(100,"操作错误,装备不存在!");
			entityType.closeScreenLock();
			Debug.Log(" 装备不存在 ");
			return true;
		}
		else if( telegram.Msg == (int) MSG_TYPE.MSG_CHANGEITEM_ZERODUR)
		{


			//UI
			entityType.dialogue(100,"装备耐久度为0,请修理,否则战斗中属性会失效!");
			entityType.closeScreenLock();
			Debug.Log(" 装备耐久度为0 ");
			return true;
		}
		else if( telegram.Msg == (int) MSG_TYPE.MSG_CHANGEITEM_INVALIDBAR)
		{

			//UI
			entityType.dialogue(100,"操作错误,装备不存在!");
			entityType.closeScreenLock();
			Debug.Log(" 无效的装备栏 ");
			return true;
		}
		else if( telegram.Msg == (int) MSG_TYPE.MSG_CHANGEITEM_BAGNOSPACE)
		{


			entityType.dialogue(100,"背包空间不足,请整理足够的空余位置!");
			entityType.closeScreenLock();
			Debug.Log(" 背包无空间(卸下装备时) ");
			
			return true;
		}
		//物品转换错误返回
		else if( telegram.Msg == (int) MSG_TYPE.MSG_EQUIP_ERROR )
		{
			SystemPackage systemPackage = (SystemPackage) telegram._BehaObj; 
			
			CMD_GR_ChangeEquipError cmd_gr_changeEquipError = (CMD_GR_ChangeEquipError) GameTools.BytesToStruct(  systemPackage.dataObj,
			                                                                                                    typeof(CMD_GR_ChangeEquipError));

			// Only error ID 9 is handled here; other IDs release the screen lock and fall through
			// to the base handler.
			if( cmd_gr_changeEquipError.dwErrorID == 9)
			{
				//UI
				entityType.dialogue(100,"操作失败,请重试!");
				entityType.closeScreenLock();
				Debug.Log("9-数据库查询异常");
				
				
				return true;
			}
			entityType.closeScreenLock();
		}
		else if(telegram.Msg == (int) MSG_TYPE.MSG_CHANGEITEM_NOUPGRADE)
		{
			Debug.Log("角色未达到使用该装备的等级");
			//UI
			entityType.dialogue(100,"角色等级不足,无法装备!");
			entityType.closeScreenLock();
			
			return true;
		}
		
		// Reached by any unmatched message, and by MSG_EQUIP_ERROR with an ID other than 9 after
		// that branch has closed the lock.
		return base.OnMessage(entityType,telegram);
	}
}
