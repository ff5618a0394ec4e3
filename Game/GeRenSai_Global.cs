//#region GeRenSai_Global
using UnityEngine;

public class GeRenSai_Global : State<GeRenSai>
{
	#region --GeRenSai_Global单例类--
	public GeRenSai_Global()
	{ }
	private static GeRenSai_Global m_instance;
	/// <summary>
	/// Builds the single instance on the first call and returns that same object on every later
	/// call, so ChangeState always receives one shared state.
	/// </summary>
	public static GeRenSai_Global Instance()
	{
		if (m_instance == null)
		{
			m_instance = new GeRenSai_Global();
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

	/// <summary>
	/// Returns true for the three message kinds handled here; any other message goes to the base
	/// handler.
	/// </summary>
	public override bool OnMessage(GeRenSai entityType, Telegram telegram)
	{
		if (telegram.Msg == (int)MessageType.Msg_DataFromNet)
		{
			#region --接受网络数据--
			// The payload is cast to SystemPackage and its dataObj is stored on the entity before
			// Read(), so Read works on the data that just arrived.
			SystemPackage package = (SystemPackage)telegram._BehaObj;
			entityType.jingJiData = package.dataObj;
			entityType.Read();
			return true;

			#endregion
		}
		if (telegram.Msg == (int)MessageType.GoTo_Des)
		{
			GeRenSai.Des();
			// The new view is created with _BringIn before the old one is destroyed with
			// _DissMiss.
			entityType.ViewNavigation(NAVIGATION_MESSAGE.CREATE_VIEW, entityType._BringIn);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.DESTROY_VIEW, entityType._DissMiss);

			return true;
		}
		if (telegram.Msg == (int)MessageType.Msg_SendMes)
		{
			// GeRenSai_UpdateJJ runs UpdateCishu in its Execute and then moves to Idle.
			entityType.GetFSM().ChangeState(GeRenSai_UpdateJJ.Instance());
			return true;
		}
		return base.OnMessage(entityType, telegram);
	}
}
//#endregion
