/*
 * Saves the account name to PlayerPrefs, deletes any stored password, then switches the
 * LoginModel's state machine to Login_UpdateText. m_wSubCode picks which name is saved.
 */
using UnityEngine;

// 输入账户信息
public class Login_InsertText : State<LoginModel>
{
	#region Attribute
	private static Login_InsertText m_instance;
	#endregion
	
	#region Method
	public Login_InsertText()
	{
		
	}
	
	/// <summary>
	/// Created on first call, then reused by every caller.
	/// </summary>
	public static Login_InsertText Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_InsertText();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(LoginModel entityType)
	{
		// 2 stores szRegName, 1 stores szLogonName; any other code stores nothing but still
		// changes state.
		if(entityType.m_wSubCode == 2)
		{
			// 写入账户,密码不存(删去旧的)
			PlayerPrefs.SetString("UserName", entityType.szRegName);
			PlayerPrefs.DeleteKey("PassWorld");
		}
		else if(entityType.m_wSubCode == 1)
		{
			// 写入账户,密码不存(删去旧的)
			PlayerPrefs.SetString("UserName", entityType.szLogonName);
			PlayerPrefs.DeleteKey("PassWorld");
		}
		entityType.GetFSM().ChangeState(Login_UpdateText.Instance());
		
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
