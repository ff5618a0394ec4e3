/*
 * Ends the level-up tutorial chain. On entry it dispatches a message through MessageDispatcher,
 * but only while the server's teach state is below NewUserTask.skipNumber. The remaining overrides
 * just call the base State.
 */
using UnityEngine;

public class TaskRemind_UserLvUpEnd : State<TaskRemind>
{
	private static TaskRemind_UserLvUpEnd m_instance;

	private TaskRemind _TaskRemind;

	public TaskRemind_UserLvUpEnd()
	{
	
	}
	public static TaskRemind_UserLvUpEnd Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_UserLvUpEnd();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
        // The same gate as the skill chain's end state: when the teach state has reached
        // skipNumber, nothing is dispatched.
        if (GameDatas.tServerUserData._CMD_GR_TeachState.State < NewUserTask.skipNumber)
        {
            MessageDispatcher.Instance().DispatchMessage(1e-10f, -1, 618, 3, null, -1, null);
        }

		base.Enter(entityType);
	}

	public override void Execute(TaskRemind entityType)
	{		
		base.Execute(entityType);
	}
	
	public override void Exit(TaskRemind entityType)
    {
		base.Exit(entityType);
	}
	
    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}

    

}
