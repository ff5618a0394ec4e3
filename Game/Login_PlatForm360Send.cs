/*
 * Platform login send: Enter locks the screen and adds the logon session to SessionPool when its
 * state is -1; Execute waits for state 4, calls CmdTo360Server and returns to Login_Idle.
 */
using UnityEngine;
using System.Xml.Serialization;

// Login发送数据
public class Login_PlatForm360Send : State<LoginModel>
{
	#region Attribute
	private static Login_PlatForm360Send m_instance;
	#endregion
	
	#region Method
	public Login_PlatForm360Send()
	{
	}
	
	public static Login_PlatForm360Send Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_PlatForm360Send();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		entityType.openScreenLock();
		
		// 如果登陆客户端未添加
		if(SessionPool.GetClientState(LoginModel.sLogonState) == -1)
		{
			ClientDeBug.gDebug("ADD CLIENT LoginModel", this + " " + LoginModel.sLogonState.ipaddress + " " + LoginModel.sLogonState.port);
			SessionPool.AddSession(LoginModel.sLogonState);
		}
		
		base.Enter(entityType);
	}
	
	/// <summary>
	/// Until the session reports 4 this only defers to the base, so the request waits for the
	/// connection.
	/// </summary>
	public override void Execute(LoginModel entityType)
	{
		// 客户端连接上服务器
		if(SessionPool.GetClientState(LoginModel.sLogonState) == 4)
		{
			ClientDeBug.gDebug("SEND DATA TO SERVER ", this);
			
			entityType.CmdTo360Server();
			
			// Leaving right after the call means the 360 request goes out once per entry into this
			// state.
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
