//#region GeRenSai_UpdateJJ
using UnityEngine;

/// <summary>
/// Reached from GeRenSai_Global on Msg_SendMes. It does its work in one Execute and then hands
/// control back to GeRenSai_Idle.
/// </summary>
public class GeRenSai_UpdateJJ : State<GeRenSai>
{
	#region --GeRenSai_UpdateJJ单例类--
	public GeRenSai_UpdateJJ()
	{ }
	private static GeRenSai_UpdateJJ m_instance;
	public static GeRenSai_UpdateJJ Instance()
	{
		if (m_instance == null)
		{
			m_instance = new GeRenSai_UpdateJJ();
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
		// UpdateCishu runs while this state is still current. The switch to Idle follows right
		// after it, and base.Execute runs after that switch has been requested.
		entityType.UpdateCishu();
		entityType.GetFSM().ChangeState(GeRenSai_Idle.Instance());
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
