/*
 * Passes straight through on entry. Enter opens the college view on its second panel type, resets
 * the navigation back array, sends command 1 through CmdToServer and changes the FSM to
 * TaskRemind_SkillThreeState. The two IUIObject handlers have empty bodies.
 */
using UnityEngine;

public class TaskRemind_SkillTwoState : State<TaskRemind>
{
	private static TaskRemind_SkillTwoState m_instance;
    private TaskRemind _TaskRemind;
    private Vector3 destPos;

	public TaskRemind_SkillTwoState()
	{
	
	}
	public static TaskRemind_SkillTwoState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_SkillTwoState();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
        _TaskRemind = entityType;

        _TaskRemind._college.ViewInitRadio(NAVIGATION_MESSAGE.MESG_INTO_COLLEGE, PANEL_MGR_TYPE.PMT_SECOND);
        _TaskRemind._college.initNavigationBackArray(0);
       
        _TaskRemind._college.CmdToServer(1);
        // ChangeState is called before base.Enter here, so base.Enter runs after the switch to the
        // next state.
        _TaskRemind.GetFSM().ChangeState(TaskRemind_SkillThreeState.Instance());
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

    public void magicNavPanelDelegate(IUIObject obj)
    {

    }

    public void buttonChange(IUIObject obj)
    {
       
    }

    

}
