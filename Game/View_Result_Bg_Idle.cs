/*
 * Idle state for View_Result_Bg that adds no behaviour of its own; each override forwards to the
 * base State, and one instance is created lazily and reused.
 */
using UnityEngine;

public class View_Result_Bg_Idle : State<View_Result_Bg>
{
	private static View_Result_Bg_Idle m_instance;
	public View_Result_Bg_Idle()
	{
		
	}
	public static View_Result_Bg_Idle Instance()
	{
		if (m_instance == null)
		{
			m_instance = new View_Result_Bg_Idle();
		}
		
		return m_instance;
	}
	public override void Enter(View_Result_Bg entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute(View_Result_Bg entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit(View_Result_Bg entityType)
	{
		base.Exit(entityType);
	}
	/// <summary>
	/// Every message goes to the base handler, so its return value is returned unchanged.
	/// </summary>
	public override bool OnMessage(View_Result_Bg entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
}
