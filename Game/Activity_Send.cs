/*
 * Singleton state that, on entry, sends command 1 to the server and moves the machine to
 * Activity_Idle, but only when the client session is in the BUNDLE_EVENT_SET_LISTEN2 state.
 */
using UnityEngine;
using System.Timers;
public class Activity_Send : State<Activity>
{
	private static Activity_Send m_instance;
	
	public Activity_Send ()
	{
		
	}
	public static Activity_Send Instance()
	{
		if(m_instance==null)
		{
			m_instance=new Activity_Send();
		}
		return m_instance;
	}

	public override void Enter(Activity entityType)
	{
		//发数据给后台 channel

		if(SessionPool.GetClientState(GameDatas.sGameState)==(int)SESSION_STATE.BUNDLE_EVENT_SET_LISTEN2)
		{
			//机器人无法发数据
			ClientDeBug.gDebug("发送数据到服务器",this);

			entityType.CmdToServer(1);
			//状态转换
			entityType.GetFSM().ChangeState(Activity_Idle.Instance());
		}
		
		// Runs after any ChangeState call, and also when nothing was sent and the machine stays in
		// this state.
		base.Enter(entityType);
	}
	
	public override void Execute(Activity entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit(Activity entityType)
	{
		
		base.Exit(entityType);
	}
	public override bool OnMessage(Activity entityType, Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
}
