/*
 * Resting state for the login FSM, where the send states and Login_UpdateText return after their
 * one job; all four hooks defer to State<LoginModel>.
 */
using UnityEngine;

// Login的空置状态
public class Login_Idle : State<LoginModel>
{
	#region Attribute
	private static Login_Idle m_instance;
	#endregion
	
	#region Method
	public Login_Idle()
	{
		
	}
	
	/// <summary>
	/// Lazily created shared instance, the object those ChangeState calls pass.
	/// </summary>
	public static Login_Idle Instance()
	{
		if (m_instance == null)
		{
			m_instance = new Login_Idle();
		}
		return m_instance;
	}
	
	public override void Enter(LoginModel entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(LoginModel entityType)
	{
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
