/*
 * Global state for View_Single that handles the sand-result message. It copies the fields of the
 * SANDRESULT payload into the view through SetInfo and immediately dispatches a message carrying
 * the winner value. It then rebuilds the navigation array and applies the bring-in and dismiss
 * navigation steps, in that order.
 */
using UnityEngine;

public class View_Single_Global : State<View_Single>
{
	private static View_Single_Global m_instance;

	public View_Single_Global()
	{
	
	}

	public static View_Single_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new View_Single_Global();
		}
		return m_instance;
	}
	public override void Enter (View_Single entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (View_Single entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit (View_Single entityType)
	{
		base.Exit(entityType);
	}
	public override bool OnMessage (View_Single entityType, Telegram telegram)
	{
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_SEND_SANDRESULT)
		{
			// The payload must be a SANDRESULT; any other object makes the cast throw.
			SANDRESULT _tempS = (SANDRESULT)telegram._BehaObj;
			entityType.SetInfo(_tempS.winner, _tempS.hpuse, _tempS.mpuse, _tempS.emyhpuse, _tempS.emympuse, _tempS.popularity, _tempS.getenergy, _tempS.getthing, _tempS.cbItemPos,_tempS.honor);
			MessageDispatcher.Instance().DispatchMessage(Constants.SEND_MESSAGE_IMMEDIATELY,entityType.ID(),(int)MESSAGE_TYPE.MSG_SIMULATE_SUGTHING,11,entityType,_tempS.winner,null);
			entityType.initNavigationArray();
			entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION,entityType._BringIn);
			entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVICATECLSOE,entityType._DissMiss);
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}
