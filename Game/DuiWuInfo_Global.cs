/*
 * Handles team-room server messages for a DuiWuInfo entity by checking telegram.Msg in OnMessage.
 * Most branches cast telegram._BehaObj to SystemPackage, turn its dataObj bytes into a CHAIR_ID
 * through GameTools.BytesToStruct, and update the seat slots through entityType.DYII. When the
 * team is dissolved, or the seat affected is the local member's own, it sends command 13 with
 * DuiWuInfo.xiaoGuanKaId, swaps the navigation panels, shows the exit and help buttons again and
 * sets Zhengzhan.backType to Back_GK. Handled messages return true, and the rest go to the base
 * State.
 */
using UnityEngine;

//所有状态机的基导线所共有的状态
public class DuiWuInfo_Global : State<DuiWuInfo>
{
	//构造单例
	private static DuiWuInfo_Global m_instance;
	public  DuiWuInfo_Global(){}
	/// <summary>
	/// Creates the instance on the first call and returns that same object afterwards; the class
	/// holds no per-entity fields, so every DuiWuInfo can share it.
	/// </summary>
	public static DuiWuInfo_Global Instance()
	{
		if(m_instance == null)
			m_instance = new DuiWuInfo_Global(); 
		return m_instance;
	}
	//~构造单例
	public override void Enter (DuiWuInfo entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (DuiWuInfo entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (DuiWuInfo entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (DuiWuInfo entityType, Telegram telegram)
	{
		// Hides the exit and help controls and resets the back type, then stores the package bytes
		// in tempBytes; tempBytes has to be set before Read is called.
		if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_CAPTAINLEAVE)//队长离开（切换队长）
		{
			entityType.exitBtn.gameObject.active = false;
			entityType.exitBtnSprite.gameObject.active = false;
			entityType.helpBtn.gameObject.active = false;
			entityType.helpBtnSprite.gameObject.active = false;
			
			Zhengzhan.backType = BackType.Back_default;
			entityType.closeScreenLock();
			SystemPackage tempPackage = (SystemPackage)telegram._BehaObj;
			entityType.tempBytes = tempPackage.dataObj;
			entityType.Read();
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_LEAVE_SUCCESS)//队员离开房间
		{
			Debug.Log("~~~~~~~~~~~~~~~~~~~~~~队员离开成功SUB_GR_BATTLE_LEAVE_SUCCESS~~~~~~~~~~~~~~~~~~~~~~");
			entityType.closeScreenLock();
			//游戏用户退出房间
			SystemPackage tempPackage = (SystemPackage)telegram._BehaObj;
			byte[] bytes = tempPackage.dataObj;
			// The leave, kick, ready and cancel-ready branches all decode the payload this way, so
			// a change to the CHAIR_ID layout affects all four.
			CHAIR_ID newStruct = (CHAIR_ID)GameTools.BytesToStruct(bytes, typeof(CHAIR_ID));
			entityType.DYII.ClearInfo(newStruct.chairID);
			entityType.DYII.ResetBtns(newStruct.chairID, new EZValueChangedDelegate(entityType.ReadyToggleBtnListener));
			entityType.DYII.InitBtn(newStruct.chairID, 2);
			if(entityType.isDuiZhang){
				// Kick controls are indexed one below the chair id, so leaving chair 3 disables
				// control 2.
				entityType.SetTirenControlEnable(newStruct.chairID - 1, false);
			}
			// The return sequence runs only when the seat that left is the local member's own
			// seat.
			if(entityType.duiyuanChairId == newStruct.chairID)
			{
				ClientToServer.m_instance.CmdToServer(entityType.ID(), 13, DuiWuInfo.xiaoGuanKaId);
				entityType.ViewNavigation(NAVIGATION_MESSAGE.BOTTOM_BLOCK, entityType._DissMiss);
				entityType.ViewNavigation(NAVIGATION_MESSAGE.TOP_BLOCK, entityType._BringIn);
				entityType.exitBtn.gameObject.active = true;
				entityType.exitBtnSprite.gameObject.active = true;
				entityType.helpBtn.gameObject.active = true;
				entityType.helpBtnSprite.gameObject.active = true;
				Zhengzhan.backType = BackType.Back_GK;
			}
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_CAPTAINDESERT)//解散队伍
		{
			Debug.Log("~~~~~~~~~~~~~~~~~~~~~~队长解散队伍成功SUB_GR_BATTLE_CAPTAINDESERT~~~~~~~~~~~~~~~~~~~~~~");
			// Clears seats 0 through 4 and touches no kick controls, then always runs the return
			// sequence.
			for(int i = 0; i < 5; i++)
			{
				entityType.DYII.ClearInfo(i);
				entityType.DYII.ResetBtns(i, new EZValueChangedDelegate(entityType.ReadyToggleBtnListener));
				entityType.DYII.InitBtn(i, 2);
			}
			entityType.panelType = 8;
			entityType.initNavigationArray();
			ClientToServer.m_instance.CmdToServer(entityType.ID(), 13, DuiWuInfo.xiaoGuanKaId);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.BOTTOM_BLOCK, entityType._DissMiss);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.TOP_BLOCK, entityType._BringIn);
			entityType.exitBtn.gameObject.active = true;
			entityType.exitBtnSprite.gameObject.active = true;
			entityType.helpBtn.gameObject.active = true;
			entityType.helpBtnSprite.gameObject.active = true;
			Zhengzhan.backType = BackType.Back_GK;
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_KICK)//游戏用户被踢 ｛byte chairID; string msg;｝
		{
			entityType.closeScreenLock();
			SystemPackage tempPackage = (SystemPackage)telegram._BehaObj;
			byte[] bytes = tempPackage.dataObj;
			CHAIR_ID newStruct = (CHAIR_ID)GameTools.BytesToStruct(bytes, typeof(CHAIR_ID));
			entityType.DYII.ClearInfo(newStruct.chairID);
			entityType.DYII.ResetBtns(newStruct.chairID, new EZValueChangedDelegate(entityType.ReadyToggleBtnListener));
			entityType.DYII.InitBtn(newStruct.chairID, 2);
			if(entityType.isDuiZhang){
				entityType.SetTirenControlEnable(newStruct.chairID - 1, false);
			}
			if(entityType.duiyuanChairId == newStruct.chairID)
			{
				// Unlike the leave branch, a kicked local member also sets panelType 8 and
				// rebuilds the navigation array before the panels switch.
				entityType.panelType = 8;
				entityType.initNavigationArray();
				ClientToServer.m_instance.CmdToServer(entityType.ID(), 13, DuiWuInfo.xiaoGuanKaId);
				entityType.ViewNavigation(NAVIGATION_MESSAGE.BOTTOM_BLOCK, entityType._DissMiss);
				entityType.ViewNavigation(NAVIGATION_MESSAGE.TOP_BLOCK, entityType._BringIn);
				entityType.exitBtn.gameObject.active = true;
				entityType.exitBtnSprite.gameObject.active = true;
				entityType.helpBtn.gameObject.active = true;
				entityType.helpBtnSprite.gameObject.active = true;
				Zhengzhan.backType = BackType.Back_GK;
			}
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_GETREADY)//tcp///异步回复队伍准备
		{
			SystemPackage tempPackage = (SystemPackage)telegram._BehaObj;
			byte[] bytes = tempPackage.dataObj;
			CHAIR_ID newStruct = (CHAIR_ID)GameTools.BytesToStruct(bytes, typeof(CHAIR_ID));
			// Other members' seats get state 1 here and state 0 on cancel-ready, while the local
			// member's own seat button is left unchanged.
			if(entityType.duiyuanChairId != newStruct.chairID)
			{
				entityType.DYII.InitBtn(newStruct.chairID, 1);
			}
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_BATTLE_CANCELREADY)//tcp///异步回复队伍取消准备
		{
			SystemPackage tempPackage = (SystemPackage)telegram._BehaObj;
			byte[] bytes = tempPackage.dataObj;
			CHAIR_ID newStruct = (CHAIR_ID)GameTools.BytesToStruct(bytes, typeof(CHAIR_ID));
			if(entityType.duiyuanChairId != newStruct.chairID)
			{
				entityType.DYII.InitBtn(newStruct.chairID, 0);
			}
			return true;
		}
		else if(telegram.Msg == (int)ServerId.SUB_GR_DIAOLUO_GROUP)//掉落组队信息
		{
			// panelType is set before initNavigationArray so that the rebuilt array follows the
			// new type; DiaoLuoPanelControl.isKZ is raised only when DiaoluoItem._tempObj is set.
			entityType.panelType = 14;
			entityType.initNavigationArray();
			if(DiaoluoItem._tempObj != null){
				DiaoLuoPanelControl.isKZ = true;
			}
			entityType.ViewNavigation(NAVIGATION_MESSAGE.BOTTOM_BLOCK, entityType._DissMiss);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.TOP_BLOCK, entityType._BringIn);
			return true;
		}
		// Messages not matched above go to the base State, and its result is returned.
		return base.OnMessage (entityType, telegram);
	}
}
