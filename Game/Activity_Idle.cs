/*
 * An idle state for the Activity state machine. Its enter, execute, exit and message handlers only
 * pass the call on to the State base class, so it adds no behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// 活动空闲状态
/// </summary>
public class Activity_Idle : State<Activity>
{
    private static Activity_Idle m_instance;
    public Activity_Idle()
    { }
    /// <summary>
    /// Creates one shared instance on the first call and returns that same object on later calls;
    /// the constructor is public, so other instances can still be made.
    /// </summary>
    public static Activity_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Activity_Idle();

        }
        return m_instance;
    }
    public override void Enter(Activity entityType)
    {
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
        return base.OnMessage(entityType, telegram);
    }

}
