/*
 * Fills the login fields from the PlayerPrefs keys "UserName" and "PassWorld" on the first
 * Execute, then leaves for Login_Idle, so the copy happens once per entry.
 */
using UnityEngine;

// 更新账户信息
public class Login_UpdateText : State<LoginModel>
{
	#region Attribute
	private static Login_UpdateText m_instance;
	#endregion
	
	#region Method
	public Login_UpdateText()
	{
		
	}
	
	public static Login_UpdateText Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_UpdateText();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(LoginModel entityType)
	{
		// 显示账户、密码
		entityType.stLognAccounts.Text = PlayerPrefs.GetString("UserName").Trim();
		
		entityType.stLonPassWord.Text = PlayerPrefs.GetString("PassWorld").Trim();
		
		entityType.GetFSM().ChangeState(Login_Idle.Instance());
		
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
