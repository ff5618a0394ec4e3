/*
 * Global state for SystemMsg that turns message 100 into a stored CMD_GP_SystemMsg and hands
 * display to SystemMsg_Show.
 */
using UnityEngine;

// 全局
public class SystemMsg_Global : State<SystemMsg>
{
	#region Attribute
	private static SystemMsg_Global m_instance;
	#endregion
	
	#region Method
	public SystemMsg_Global()
	{
		
	}
	
	public static SystemMsg_Global Instance()
	{
		if (m_instance == null)
		{
			m_instance = new SystemMsg_Global();
		}
		return m_instance;
	}
	
	public override void Enter(SystemMsg entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(SystemMsg entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit(SystemMsg entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(SystemMsg entityType, Telegram telegram)
	{
		// 接收记事通知消息
		if(telegram.Msg == 100)
		{
			SystemPackage systempackage = (SystemPackage)telegram._BehaObj;
			
			// The packet bytes are decoded into entityType.systeMsg before the state change, so
			// SystemMsg_Show finds the new message in place when it runs.
			entityType.systeMsg = (CMD_GP_SystemMsg)GameTools.BytesToStruct(systempackage.dataObj, typeof(CMD_GP_SystemMsg));
			entityType.GetFSM().ChangeState(SystemMsg_Show.Instance());
			// Returning true stops the base handler from also seeing message 100.
			return true;
		}
		
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
