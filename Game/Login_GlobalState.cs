/*
 * Watches the logon session and decodes login replies for LoginModel. Execute sends the FSM to
 * Login_Idle whenever the session in LoginModel.sLogonState reports 6. OnMessage acts only while
 * that session reports 4: message 100 copies the user ID, account and password bytes into
 * GameDatas.tServerUserData.c_gp_l, 101 goes to errorExec, and 102 stores the decoded payload and
 * releases the screen lock; anything else falls to the base handler.
 */
using UnityEngine;
using System;

// Login全局
public class Login_GlobalState : State<LoginModel>
{
	#region Attribute
	private static Login_GlobalState m_instance;
	#endregion
	
	#region Method
	public Login_GlobalState()
	{
		
	}
	
	public static Login_GlobalState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_GlobalState();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(LoginModel entityType)
	{
		// 如果登陆状态好了
		if(SessionPool.GetClientState(LoginModel.sLogonState) == 6)
		{
			// Nothing guards this, so the change is requested on every Execute that still sees
			// state 6.
			entityType.GetFSM().ChangeState(Login_Idle.Instance());
		}
		
		base.Execute(entityType);
	}
	
	public override void Exit(LoginModel entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(LoginModel entityType, Telegram telegram)
	{
		// 客户端已连接
		if(SessionPool.GetClientState(LoginModel.sLogonState) == 4)
		{
			// 登陆成功
			if(telegram.Msg == 100)
			{
				// The telegram's _BehaObj must be a SystemPackage, or this explicit cast throws.
				SystemPackage tmpPacket = (SystemPackage)telegram._BehaObj;
				
				// 存储数据
			   	GameDatas.tServerUserData.c_gp_l = new CMD_GP_LogonSuccess();
				
				CMD_GP_LogonSuccess tmp = new CMD_GP_LogonSuccess();

				tmp = (CMD_GP_LogonSuccess)GameTools.BytesToStruct(tmpPacket.dataObj, typeof(CMD_GP_LogonSuccess));

				GameDatas.tServerUserData.c_gp_l.dwUserID = tmp.dwUserID;
				// Array.Copy moves exactly 64 and 68 bytes, so the decoded arrays must be at least
				// that long or it throws.
				GameDatas.tServerUserData.c_gp_l.szAccounts = new byte[64];
				Array.Copy(tmp.szAccounts, GameDatas.tServerUserData.c_gp_l.szAccounts, 64);
				GameDatas.tServerUserData.c_gp_l.szPassWord = new byte[68];
				Array.Copy(tmp.szPassWord, GameDatas.tServerUserData.c_gp_l.szPassWord, 68);
				
				ClientDeBug.gDebug("用户ID\t" + GameDatas.tServerUserData.c_gp_l.dwUserID, this);

				Debug.Log(entityType.m_wSubCode + " " + 2);
				ClientDeBug.gDebug("@@@@@@@@@@@@@@@@@@@@@@@@SUB_GP_LOGON_SUCCESS@@@@@@@@@@@@@@", this);
				return true;
			}
			
			// 错误消息
			else if(telegram.Msg == 101)
			{
				errorExec(telegram, entityType);
				return true;
			}
			
			else if(telegram.Msg == 102)
			{
				SystemPackage tmpPacket = (SystemPackage)telegram._BehaObj;

				GameDatas.tServerUserData.cgl_finish_sucess = (CMD_GP_LogonSuccess)GameTools.BytesToStruct(tmpPacket.dataObj, typeof(CMD_GP_LogonSuccess));
			
				// Encoding.Unicode reads szAccounts as UTF-16, two bytes per character.
				ClientDeBug.gDebug("%%%%%%%%%%%%%%%%%%%%%%%%SUB_GP_LOGON_FINISH%%%%%%%%%%%%%%%%%" + System.Text.Encoding.Unicode.GetString(GameDatas.tServerUserData.cgl_finish_sucess.szAccounts), this);
				
				entityType.closeScreenLock();
				
				return true;
			}
		}
		
		return base.OnMessage(entityType, telegram);
	}
	
	/// <summary>
	/// Every branch of errorExec, code 0 and default included, calls closeScreenLock, so the screen
	/// is released whatever lErrorCode is; an unlisted code such as 5 is shown as its raw number.
	/// </summary>
	public void errorExec(Telegram telegram, LoginModel entityType)
	{
		SystemPackage tmpPacket = (SystemPackage)telegram._BehaObj;
		
		CMD_GP_LogonError tmp = (CMD_GP_LogonError)GameTools.BytesToStruct(tmpPacket.dataObj, typeof(CMD_GP_LogonError));
		
		ClientDeBug.gDebug("登陆错误@@ lErrorCode = " + tmp.lErrorCode, this);
		
		// 判断处理错误信息
		switch(tmp.lErrorCode)
		{
		case 0:
			entityType.dialogue(100, "登陆成功");
			entityType.closeScreenLock();
			break;
		case 1:
			entityType.dialogue(100, "帐号错误,请重新输入.");
			entityType.closeScreenLock();
			break;
		case 2:
			entityType.dialogue(100, "密码错误,请重新输入.");
			entityType.closeScreenLock();
			break;
		case 3:
			entityType.dialogue(100, "密码错误,请重新输入.");
			entityType.closeScreenLock();
			break;
		case 6:
			entityType.dialogue(100, "注册失败,该用户名已经存在.");
			entityType.closeScreenLock();
			break;
		default:
			entityType.dialogue(100, "登陆失败,错误代码: " + tmp.lErrorCode);
			entityType.closeScreenLock();
			break;
		}
	}
	#endregion
}
