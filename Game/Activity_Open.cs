/*
 * A one-shot state for the Activity state machine. On Execute it opens the activity screen through
 * the entity, then moves the machine to Activity_Idle. Its enter, exit and message handlers only
 * pass the call to the base class.
 */
using UnityEngine;

/// <summary>
/// 打开活动界面
/// </summary>
public class Activity_Open : State<Activity>
{
    private static Activity_Open m_instance;
    public Activity_Open()
    { }
    /// <summary>
    /// Creates one shared instance on the first call and returns it on every later call.
    /// </summary>
    public static Activity_Open Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Activity_Open();

        }
        return m_instance;
    }
    public override void Enter(Activity entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Activity entityType)
    {
        // The screen is opened before the switch, and the switch hands later updates to
        // Activity_Idle; base.Execute still runs after the change.
        entityType.openActivity();
        entityType.GetFSM().ChangeState(Activity_Idle.Instance());
        base.Execute(entityType);
    }


    public override void Exit(Activity entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Activity entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}
