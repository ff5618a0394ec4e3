/*
 * Closes the skill tutorial chain. On entry it dispatches a message through MessageDispatcher, but
 * only while the server's teach state is below NewUserTask.skipNumber. The other overrides just
 * call the base State.
 */
using UnityEngine;

public class TaskRemind_SkillEndState : State<TaskRemind>
{
	private static TaskRemind_SkillEndState m_instance;

	public TaskRemind_SkillEndState()
	{
	
	}
	/// <summary>
	/// Creates the shared instance on the first call and returns that same object afterwards, so
	/// one instance serves every entity.
	/// </summary>
	public static TaskRemind_SkillEndState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_SkillEndState();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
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
