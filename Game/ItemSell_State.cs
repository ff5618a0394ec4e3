/*
 * Runs the sale of one bag item for an ItemSell entity as singleton states. ItemSell_Send sends
 * the request and moves to ItemSell_Idle, and ItemSell_Global.OnMessage handles the reply. On
 * success (100) it empties the local bag slot at cbItemPos, reads the sale price from the local
 * DT_EqpmntInf table and credits it. It then moves to ItemSell_UpdateView, whose Execute refreshes
 * the slot in the item view and returns to Idle. On failure (101) it decodes an error code and
 * shows a matching message, and each handled code resets cbItemPos to -1 and releases the screen
 * lock.
 */
using System;
using UnityEngine;
using Mono.Data.Sqlite;
#region 全局行为类******************************************************************

public class ItemSell_Global : State<ItemSell> 
{
	
  	private static ItemSell_Global m_instance;
	
	public ItemSell_Global (){ }
	/// <summary>
	/// Lazily creates one shared instance. The class keeps no per-entity state, so all ItemSell
	/// entities share it.
	/// </summary>
	public static ItemSell_Global Instance()
	{
		if (m_instance == null)
			m_instance = new ItemSell_Global ();
		return m_instance;
	}
	
	public override void Enter (ItemSell entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute (ItemSell entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (ItemSell entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(ItemSell entityType,Telegram telegram)
	{
		if(telegram.Msg == 100)
		{
		//物品出售成功
			//前台背包数据清理
			int itempos = entityType.cbItemPos;
			// The item id is read before the next line zeroes it, because the price query below
			// keys on it. cbItemPos must be a valid index into c_gr_iteminf at this point.
			int itemId = (int)GameDatas.tServerUserData.c_gr_iteminf[itempos].dwItemId;
			// Zeroing the id, bag position, dwStandSecond and all ten socket bytes leaves the slot
			// empty in the client's copy of the bag.
			GameDatas.tServerUserData.c_gr_iteminf[itempos].dwItemId = 0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteBagPos = 0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].dwStandSecond      =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock1          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock2          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock3          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock4          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock5          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock6          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock7          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock8          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock9          =  0;
			GameDatas.tServerUserData.c_gr_iteminf[itempos].byteSock10         =  0;
			//标志位还原
			entityType.cbItemPos = -1;
			//查找数据获取价格
			SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
			// The query is built from the saved itemId. An id that is not in the table yields no
			// rows.
			SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT Name, GainCost,SalePrice FROM DT_EqpmntInf WHERE ID = '" +itemId+ "'");
			trans.Commit();
			// If no row is read, p stays empty, no silver is credited, and the dialog shows an
			// empty message.
			string p = string.Empty;
			string name = string.Empty;
			while (reader.Read())
			{
			     name = reader.GetString(reader.GetOrdinal("Name"));
				 string sprice = reader.GetString(reader.GetOrdinal("SalePrice"));
				 // SalePrice is a comma-separated string, and its second field is taken as the
				 // silver gained. For example, "3,250" gives spr[1] = "250" and p1 = 250. The
				 // value needs at least two fields and an integer second field, or the indexing or
				 // int.Parse throws.
				 string[] spr = sprice.Split(new char[]{','});
				 int p1 = int.Parse(spr[1]);
				
				 p = "卖出"+name+"成功,获得"+p1.ToString()+"银币";
				 entityType.UpdataViewUser(new int[]{5,0,p1});	
				 Debug.Log("卖出成功  获得银币 " +sprice);	
			}
			// Moving to ItemSell_UpdateView lets its Execute redraw the emptied slot and then
			// return to Idle.
			entityType.GetFSM().ChangeState(ItemSell_UpdateView.Instance());
			entityType.dialogue(100,p);
			entityType.closeScreenLock();
			return true;
		}
		else if(telegram.Msg == 101)
		{
			//物品出售失败
		
			
			SystemPackage dataPackage = (SystemPackage) telegram._BehaObj;
			CMD_GR_ItemSellError msg = (CMD_GR_ItemSellError)GameTools.BytesToStruct( dataPackage.dataObj, typeof(CMD_GR_ItemSellError));
			// Each known error code clears cbItemPos and releases the lock as success does, so the
			// next sale starts with no slot chosen. Codes other than 1, 2 and 9 fall through to
			// the base handler with cbItemPos kept.
			if(msg.dwErrorCode == 1)
			{
				//为尝试售出一个不存在的Item
			entityType.dialogue(100,"该物品不存在!");	
			Debug.Log("尝试卖出一个不存在的物品");
			entityType.cbItemPos =-1;
			entityType.closeScreenLock();
			return true ;
			}
			if(msg.dwErrorCode == 2)
			{
				//为尝试售出一个已经装备在身的Item
				entityType.dialogue(100,"不能卖出装备在身上的物品哦!");
				Debug.Log("尝试出售已经装备的物品");
				entityType.cbItemPos =-1;
				entityType.closeScreenLock();
				return true ;
			}
			if(msg.dwErrorCode == 9)
			{
				//数据库错误 或者其他错误
				entityType.dialogue(100,"其它错误");
				Debug.Log("其它错误");
				entityType.cbItemPos =-1;
				entityType.closeScreenLock();
				return true ;
			}
		}
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
#region 行为状态类********************************************************
public class ItemSell_Send: State<ItemSell> {
	
  	private static ItemSell_Send m_instance;
	
	public ItemSell_Send (){ }
	public static ItemSell_Send Instance()
	{
		if (m_instance == null)
			m_instance = new ItemSell_Send ();
		return m_instance;
	}
	
	public override void Enter (ItemSell entityType)
	{
		// Command 1 is sent and the machine moved to Idle only when GetClientState returns 4.
		// Otherwise the entity stays in this state and nothing is sent.
		if(SessionPool.GetClientState(GameDatas.sGameState ) == 4){
			ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(1);		
			entityType.GetFSM ().ChangeState (ItemSell_Idle.Instance());
		}
		base.Enter(entityType);
	}
	
	public override void Execute (ItemSell entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (ItemSell entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(ItemSell entityType,Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
public class ItemSell_BagSpace_Ok: State<ItemSell> {
	
  	private static ItemSell_BagSpace_Ok m_instance;
	
	public ItemSell_BagSpace_Ok (){ }
	public static ItemSell_BagSpace_Ok Instance()
	{
		if (m_instance == null)
			m_instance = new ItemSell_BagSpace_Ok ();
		return m_instance;
	}
	
	public override void Enter (ItemSell entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (ItemSell entityType)
	{
		// Leaves for Idle on its first Execute and does no other work.
		entityType.GetFSM().ChangeState(ItemSell_Idle.Instance());
		base.Execute(entityType);
	}
	
	public override void Exit (ItemSell entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(ItemSell entityType,Telegram telegram)
	{
		
		return base.OnMessage(entityType, telegram);
	}
}
public class ItemSell_UpdateView: State<ItemSell> {
	
  	private static ItemSell_UpdateView m_instance;
	
	public ItemSell_UpdateView (){ }
	public static ItemSell_UpdateView Instance()
	{
		if (m_instance == null)
			m_instance = new ItemSell_UpdateView ();
		return m_instance;
	}
	
	public override void Enter (ItemSell entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (ItemSell entityType)
	{
		// Uses the position stored in mcmd_gr_ItemSell rather than entityType.cbItemPos, which the
		// success handler has already reset to -1.
		entityType._itemSave.updateItem(entityType.mcmd_gr_ItemSell.cbItemPos);
		entityType.GetFSM().ChangeState(ItemSell_Idle.Instance());
		base.Execute(entityType);
	}
	
	public override void Exit (ItemSell entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(ItemSell entityType,Telegram telegram)
	{
		
		return base.OnMessage(entityType, telegram);
	}
}
public class ItemSell_Idle: State<ItemSell> {
	
  	private static ItemSell_Idle m_instance;
	
	public ItemSell_Idle (){ }
	public static ItemSell_Idle Instance()
	{
		if (m_instance == null)
			m_instance = new ItemSell_Idle ();
		return m_instance;
	}
	
	public override void Enter (ItemSell entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute (ItemSell entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (ItemSell entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(ItemSell entityType,Telegram telegram)
	{
		
		return base.OnMessage(entityType, telegram);
	}
}
#endregion
