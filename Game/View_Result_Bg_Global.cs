/*
 * Global state for the View_Result_Bg result screen, shared through a lazily created single
 * instance. Enter, Execute and Exit defer to the base State, and message 11 sets the picture, may
 * show player protection and initialises the stars.
 */
using UnityEngine;

public class View_Result_Bg_Global : State<View_Result_Bg>
{

	private static View_Result_Bg_Global m_instance;
	public View_Result_Bg_Global()
	{

	}
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object afterwards.
	/// </summary>
	public static View_Result_Bg_Global Instance()
	{
		if (m_instance == null)
		{
			m_instance = new View_Result_Bg_Global();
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
	public override bool OnMessage(View_Result_Bg entityType, Telegram telegram)
	{
		switch(telegram.Msg)
		{
		case 11:
				FightFactoryMgr.isboolmove = false;
				byte picType = (byte)telegram._BehaObj;
				entityType.SetPicture(picType);
			int cbMainLevel = 0;
			cbMainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
			// A main building level of 14 shows protection, while 15 or higher skips it.
			if (cbMainLevel < 15)
			{
				entityType.ShowPlayerProtected();
				
			}
			entityType.InitStars();
			// Returning true marks message 11 as handled, so the base handler never sees it.
			return true;
		}
		return base.OnMessage(entityType, telegram);

	}

}
