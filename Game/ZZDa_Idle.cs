/*
 * Singleton idle state for ZZDa entities in which every override only calls the base State, so
 * entering, executing, exiting and message handling all keep State<ZZDa>'s default behaviour.
 */
using UnityEngine;

public class ZZDa_Idle : State<ZZDa>
{
    private static ZZDa_Idle m_instance;

    public ZZDa_Idle()
    { }

    public static ZZDa_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZZDa_Idle();
        }
        return m_instance;
    }

    public override void Enter(ZZDa entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZZDa entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZZDa entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ZZDa entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
