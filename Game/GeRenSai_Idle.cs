//#region GeRenSai_Idle
using UnityEngine;

/// <summary>
/// Every hook only passes through to the base State. The entity waits here until GeRenSai_Global's
/// Msg_SendMes branch switches it to GeRenSai_UpdateJJ.
/// </summary>
public class GeRenSai_Idle : State<GeRenSai>
{
	#region --GeRenSai_Idle单例类--
	public GeRenSai_Idle()
	{ }
	private static GeRenSai_Idle m_instance;
	/// <summary>
	/// Created on the first call and reused after that, the same as the other GeRenSai states.
	/// </summary>
	public static GeRenSai_Idle Instance()
	{
		if (m_instance == null)
		{
			m_instance = new GeRenSai_Idle();
		}
		return m_instance;
	}
	#endregion

	public override void Enter(GeRenSai entityType)
	{
		base.Enter(entityType);

	}

	public override void Execute(GeRenSai entityType)
	{
		base.Execute(entityType);
	}

	public override void Exit(GeRenSai entityType)
	{
		base.Exit(entityType);
	}

	public override bool OnMessage(GeRenSai entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}


}
//#endregion
