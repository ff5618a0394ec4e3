/*
 * States for a Revenue entity handle collecting tax: Send issues the request with the entity's
 * wSubCode when entered and moves to Idle, while Global turns server telegrams into counter
 * changes and UI updates. Message 100 is a normal tax, 101 a forced tax that also charges gold,
 * and 102 an error. Both success paths compute silver from the treasury level row in DT_TrsyInf
 * and the residence count held in view text fields. The forced path goes through ForceUi, which
 * hands off to Idle.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Collections.Generic;

public class Revenue_Global : State<Revenue>
{
	private static Revenue_Global m_instance;
	
	public Revenue_Global() {
		
	}
	public static Revenue_Global Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new Revenue_Global();
		}
		return m_instance;
	}
	
	public  override void Enter (Revenue entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (Revenue entityType)
	{
		base.Execute (entityType);
	}
	
	public override  void Exit (Revenue entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(Revenue entityType, Telegram telegram)
	{
		if(telegram.Msg==100){
			Revenue.IsZhengShuiSucess = true;
			SystemPackage package =(SystemPackage)telegram._BehaObj;
			CMD_GR_RevenueSuccess Info = (CMD_GR_RevenueSuccess)GameTools.BytesToStruct(package.dataObj,typeof(CMD_GR_RevenueSuccess));
			// The server's cooldown replaces the local value, while the use count is only raised
			// locally.
			GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond = Info.dwChangeFullSecond;
			GameDatas.tServerUserData.c_gr_revenuesave.cbRevenueCnt++;
			// The lookup key is the treasury level shown in the UI text, so the result depends on
			// that label being current.
			SqliteDataReader readerTest = ClientSqllite.db.SelectWhere("DT_TrsyInf",new string[]{"Level","GetNumber"},new string[]{"Level"}
					,new string[]{"="},new string[]{UpdataViewItem.instance._ExchequerNum.Text});
			while(readerTest.Read())
			{
				int num = readerTest.GetInt32(readerTest.GetOrdinal("GetNumber"));
				int level = readerTest.GetInt32(readerTest.GetOrdinal("Level"));
				// Silver gained is the level times the residence count plus the row's base: level
				// 3, residence 4 and GetNumber 100 give 3*4+100 = 112. int.Parse throws if the
				// residence text is not an integer.
				num = level*int.Parse(UpdataViewItem.instance._ResidenceNum.Text) + num;
				entityType.UpdataViewUser(new int[]{5,0,num});
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.NOTIFY_GOLD,new int[]{4});
				entityType.dialogue(100,"征税成功,获得"+num+"银币!");
			}
			// The lock is closed even when no row matched; in that case no amount is shown or
			// added.
			entityType.closeScreenLock();
			return true;
		}else if(telegram.Msg==101)
		{
			Revenue.IsQiangZhengSucess = true;
			int forceCount = 0;
			// Forced count is raised before the cost is computed, so the charge is the one the
			// prompt showed: the first forced tax charges 1*getNum(9), the second 2*getNum(9).
			GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt++;
			forceCount = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt;
			Debug.Log("forceCount"+forceCount);
			entityType.UpdataViewUser(new int[]{(int)GOLD_FLAG.GOLD_MORE_MINUS,(int)GOLD_OPERATE.MINUS,forceCount*CleanCd.getNum((int)CleanCdType.ZHENGSHUI)});
			SqliteDataReader readerTest = ClientSqllite.db.SelectWhere("DT_TrsyInf",new string[]{"Level","GetNumber"},new string[]{"Level"}
					,new string[]{"="},new string[]{UpdataViewItem.instance._ExchequerNum.Text});
			while(readerTest.Read())
			{
				int num = readerTest.GetInt32(readerTest.GetOrdinal("GetNumber"));
				int level = readerTest.GetInt32(readerTest.GetOrdinal("Level"));
				num = level*int.Parse(UpdataViewItem.instance._ResidenceNum.Text) + num;
				entityType.UpdataViewUser(new int[]{5,0,num});
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.NOTIFY_GOLD,new int[]{4});
				entityType.dialogue(100,"强征成功,消耗"+forceCount*CleanCd.getNum((int)CleanCdType.ZHENGSHUI)+"金币,获得"+num+"银币!");
			}
			// A new dictionary is built here, replacing any earlier _BringIn, before the
			// navigation view is reopened with it.
			entityType.BringInPkg = new int[]{55};
			entityType._BringIn = new Dictionary<int, int[]>();
			entityType._BringIn.Add(0,entityType.BringInPkg);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.NOTIFY_OPEN,entityType._BringIn);
			Debug.Log("强征成功");
			entityType.closeScreenLock();
			// Unlike message 100, a forced tax moves the machine to ForceUi, which moves on to
			// Idle on its first Execute.
			entityType.GetFSM().ChangeState(Revenue_ForceUi.Instance());
			return true;
		}else if(telegram.Msg==102)
		{
			SystemPackage package = (SystemPackage)telegram._BehaObj;
			CMD_GR_RevenueError Info = (CMD_GR_RevenueError)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_RevenueError));
			int err = Info.cbErrorCode;
			// Codes 1, 2, 3 and 255 each show a dialogue, and only code 3 also resets the
			// back-navigation array. Any other code shows nothing, but the refresh, reopen and
			// unlock below run for every code.
			switch (err) {
			case 1:
				entityType.dialogue (100, "剩余征税次数不足!");
				break;
			case 2:
				entityType.dialogue (100, "征税仍在CD中!");
				break;
			case 3:
				entityType.initBackNaviGationArray();
				entityType.dialogue (100, "金币不足,无法强征!");
				break;
			case 255:
				entityType.dialogue (100, "征税失败,请重试");
				break;
			default:
				break;
			}
			entityType.UpdataViewItem(NAVIGATION_MESSAGE.NOTIFY_GOLD,new int[]{4});
			entityType.BringInPkg = new int[]{55};
			entityType._BringIn = new Dictionary<int, int[]>();
			entityType._BringIn.Add(0,entityType.BringInPkg);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.NOTIFY_OPEN,entityType._BringIn);
			entityType.closeScreenLock();
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}

//边征税边强征UI
public class Revenue_ForceUi : State<Revenue>
{
	private static Revenue_ForceUi m_instance;
	
	public Revenue_ForceUi() {
		
	}
	public static Revenue_ForceUi Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new Revenue_ForceUi();
		}
		return m_instance;
	}
	
	public  override void Enter (Revenue entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (Revenue entityType)
	{
		// Leaves as soon as Execute first runs, so this state lasts only until then.
		entityType.GetFSM().ChangeState(Revenue_Idle.Instance());
		base.Execute (entityType);
	}
	
	public override  void Exit (Revenue entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(Revenue entityType, Telegram telegram)
	{

		return base.OnMessage (entityType, telegram);
	}
}
public class Revenue_Send : State<Revenue>
{
	private static Revenue_Send m_instance;
	
	public Revenue_Send() {
		
	}
	public static Revenue_Send Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new Revenue_Send();
		}
		return m_instance;
	}
	
	public  override void Enter (Revenue entityType)
	{
		// The request is sent from Enter, not Execute, so if the session is not in the gaming
		// state on entry, nothing is sent and Execute does not retry.
		if(SessionPool.GetClientState(  GameDatas.sGameState  )==GameStateType.NET_STATE_GAMING){//检查状态
			ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(entityType.wSubCode);//发送数据到服务器
			entityType.GetFSM().ChangeState(Revenue_Idle.Instance());
		}
		// ChangeState is called inside Enter, so this base.Enter call runs after the move to Idle
		// has been requested.
		base.Enter (entityType);
	}
	
	public override  void Execute (Revenue entityType)
	{
		base.Execute (entityType);
	}
	
	public override  void Exit (Revenue entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(Revenue entityType, Telegram telegram)
	{
		
		return base.OnMessage (entityType, telegram);
	}
}

public class Revenue_Idle : State<Revenue>
{
	private static Revenue_Idle m_instance;
	
	public  Revenue_Idle() {
		
	}
	public static Revenue_Idle Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new Revenue_Idle();
		}
		return m_instance;
	}
	
	public  override void Enter (Revenue entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (Revenue entityType)
	{
		base.Execute (entityType);
	}
	
	public override  void Exit (Revenue entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(Revenue entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
