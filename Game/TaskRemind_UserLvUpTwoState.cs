/*
 * Opens the forge view and waits for _level_panel to fire. Enter calls UpdataViewItem with
 * MESG_INTO_FORGEUI and 10, hooks _level_panel_del and starts the arena navigation on
 * _BuildingLevelUp. The handler switches the FSM to TaskRemind_UserLvUpThreeState.
 */
using UnityEngine;

public class TaskRemind_UserLvUpTwoState : State<TaskRemind>
{
	private static TaskRemind_UserLvUpTwoState m_instance;

    private TaskRemind _TaskRemind;
	public TaskRemind_UserLvUpTwoState()
	{
	
	}
	public static TaskRemind_UserLvUpTwoState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_UserLvUpTwoState();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
        _TaskRemind = entityType;
        entityType.UpdataViewItem(NAVIGATION_MESSAGE.MESG_INTO_FORGEUI,10);
        // Hooked here and removed in Exit, so the panel handler lasts only as long as this state.
        entityType._level_panel.SetValueChangedDelegate(_level_panel_del);
        entityType._BuildingLevelUp.ArenaNavitgation();
       
		base.Enter(entityType);
	}

	public override void Execute(TaskRemind entityType)
	{
        
		base.Execute(entityType);
	}
	
	public override void Exit(TaskRemind entityType)
    {
        entityType._level_panel.RemoveValueChangedDelegate(_level_panel_del);
		base.Exit(entityType);
	}
	
    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}

    public void _level_panel_del(IUIObject obj)
    {
        _TaskRemind.GetFSM().ChangeState(TaskRemind_UserLvUpThreeState.Instance());
    }

}
