/*
 * Handles the server's replies to a conversion request for a Convm entity, using one shared state.
 * A success with a positive currCovnCount refreshes the user view, reports the amount and clears
 * the pending counts; a zero or negative count is reported as a failure instead. Each error reply
 * closes the screen lock, and only unmatched messages and unknown error IDs reach the base
 * handler.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
public class Convm_Global: State<Convm> {
	private static Convm_Global m_instance ;
	
	public Convm_Global()
	{
	}
	
	public static Convm_Global Instance(){
		if (m_instance == null) {
			m_instance = new Convm_Global  ();
		}
		return m_instance;
	}
	
	public override void Enter( Convm entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( Convm entityType)
	{
		
		
		
		base.Execute(entityType);
		
	}
	
	
	public override void Exit( Convm entityType)
	{
		
		
		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( Convm entityType , Telegram telegram )
	{
		//转换申请返回成功
		if(telegram.Msg == (int)MSG_TYPE.MSG_REQUEST_SEND_SUCCESS)
		{


			// A success reply with a count of 0 or less is still treated as a failure: the number
			// field is refreshed and a failure dialogue is shown instead.
			if(entityType.currCovnCount<=0)
			{
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAV_CONVMING_LIST,new int[] { 
					(int)InterfaceItemMap.CFID_TEXT_CONVMNUMBER});
				entityType.dialogue(100,"转化失败,转换数量不能为零!");
				entityType.closeScreenLock();

				
				return true;
			}

			
			
			
				//转换成功 UI更新镜
				entityType.UpdataViewUser(
					new int[]{ 4,0,entityType.currCovnCount});
				// The food amount is multiplied by 10 before it goes to the view; for example, a
				// dwFoodCount of 3 sends 30. The dialogue on the next line must read currCovnCount
				// before it is zeroed.
				entityType.UpdataViewUser(
					new int[]{ 1,1,(int)entityType.cmd_gr_requestConvm.dwFoodCount*10});
				entityType.dialogue(100,"转换"+entityType.currCovnCount+"魔法成功!");
				// The converted magic is in the pool now: the view refreshes with nothing picked.
				entityType.currCovnCount = 0; entityType.cmd_gr_requestConvm.dwFoodCount = 0;
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.NAV_CONVMING_LIST,new int[] { 
					(int)InterfaceItemMap.CFID_TEXT_CONVMNUMBER});
				entityType.closeScreenLock();
				
				Debug.Log(" 申请成功 ");
			
			
			
			
			return true;
			
		}
		else  if( telegram.Msg == (int) MSG_TYPE.MSG_REQUEST_SEND_MONEYERROR)
		{

			entityType.closeScreenLock();
			entityType.dialogue(100,"粮食不足,无法转换!(与服务器不同步)");
			Debug.Log("粮食不足(与服务器不同步)");
			return true;
			
		}
		else if(telegram.Msg == (int) MSG_TYPE.MSG_REQUEST_SEND_SURPASSERROR)
		{
		
			//UI
			entityType.closeScreenLock();
			entityType.dialogue(100,"	转换数量超出了库存容量,请调整转化数量或升级魔法矩阵!");
			Debug.Log("转换数量超出了魔法池容量");
			return true;
			
		}
		else if( telegram.Msg == (int) MSG_TYPE.MSG_REQUEST_SEND_ERROR)
		{
			SystemPackage systemPackage = (SystemPackage) telegram._BehaObj; 
			
			CMD_GR_ConvmError cmd_gr_convmError = (CMD_GR_ConvmError) GameTools.BytesToStruct(  systemPackage.dataObj,
			                                                                                        typeof(CMD_GR_ConvmError));

			// Error IDs 9 and 1 only close the lock and log, without a dialogue; other IDs close
			// the lock and go to the base handler.
			if( cmd_gr_convmError.dwErrorID == 9)
			{
				//UI
			
				entityType.closeScreenLock();
				Debug.Log("9-数据库查询异常");
				
				
				return true;
			}
			
			
			if( cmd_gr_convmError.dwErrorID == 1)
			{
				//UI
				entityType.closeScreenLock();
				Debug.Log("1-粮食数目不能被整出, 非法");
				
				
				return true;
			}
			entityType.closeScreenLock();


		}
		
		return base.OnMessage(entityType,telegram);
	}
}
