/*
 * Registration send state: Enter dispatches message 1003 through MessageDispatcher and adds the
 * logon session when missing, and Execute waits for state 4, sends command 2 with CmdToServer and
 * returns to Login_Idle.
 */
using UnityEngine;
using System;

// Login注册发送数据
public class Login_RegisterSend : State<LoginModel>
{
	#region Attribute
	private static Login_RegisterSend m_instance;
	#endregion
	
	#region Method
	public Login_RegisterSend()
	{
	}
	
	public static Login_RegisterSend Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_RegisterSend();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		// 发送显示层状态
		MessageDispatcher.Instance().DispatchMessage(0f, -1, 1003, 0, null, 0, null);
		
		// 如果登陆客户端未添加
		if(SessionPool.GetClientState(LoginModel.sLogonState) == -1)
		{
			SessionPool.AddSession(LoginModel.sLogonState);
			ClientDeBug.gDebug("添加客户端会话", this);
		}
		
		base.Enter(entityType);
	}
	
	public override void Execute(LoginModel entityType)
	{
		// 客户端连接上服务器
		if(SessionPool.GetClientState(LoginModel.sLogonState) == 4)
		{
			ClientDeBug.gDebug("发送数据到服务器", this);
			
			// Passing 2 rather than 1 is the only difference from the login request in how
			// CmdToServer is called.
			entityType.CmdToServer(2);
			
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
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
