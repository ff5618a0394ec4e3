/*
 * Idle state for ZZXiao with no behavior of its own: Enter, Execute, Exit and OnMessage all defer
 * to the State<ZZXiao> base, and Instance() lazily builds one shared object.
 */
using UnityEngine;

public class ZZXiao_Idle : State<ZZXiao>
{
    private static ZZXiao_Idle m_instance;
    public ZZXiao_Idle() { }
    public static ZZXiao_Idle Instance()
    {
        if (null == m_instance)
        {
            m_instance = new ZZXiao_Idle();
        }
        return m_instance;
    }
    public override void Enter(ZZXiao entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZZXiao entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZZXiao entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ZZXiao entityType, Telegram telegram)
    {


        return base.OnMessage(entityType, telegram);
    }
}
