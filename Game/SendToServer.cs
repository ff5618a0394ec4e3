/*
 * Entering this state marks the teach step finished and sends it to the server with one
 * cmdtoServer call; the other methods only defer to the base state.
 */
using UnityEngine;

//（22）领取任务服务器数据协议
public class SendToServer : State<NewUserTask>
{
	private static SendToServer m_instance;
	private NewUserTask _NewUserTask;

	private UIButton _cursorButton;
	
	public static SendToServer Instance()
	{
	if (m_instance == null) 
		{
			m_instance = new SendToServer ();
		}
		return m_instance;
	}
	public override void Enter(NewUserTask entityType)
	{
		_NewUserTask = entityType;
		_NewUserTask._CMD_GR_TeachState.Isfinish = 1; 
		_NewUserTask._CMD_GR_TeachState.TCHnum1 = 1;
		// The shared GameDatas copy is updated as well, so code reading it sees the same TCHnum1.
		GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = 1;
		_NewUserTask.cmdtoServer();
		base.Enter(entityType);
	}	
	public override void Execute(NewUserTask entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit(NewUserTask entityType)
	{

		base.Exit(entityType);
	}

	public override bool OnMessage (NewUserTask entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
