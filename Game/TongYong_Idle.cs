/*
 * A shared singleton state for TongYong with no behaviour of its own. Every callback forwards to
 * State<TongYong>, so messages get only the base handling.
 */
using UnityEngine;

public class TongYong_Idle : State<TongYong>
{
    private static TongYong_Idle m_instance;
    public TongYong_Idle() { }
    public static TongYong_Idle Instance()
    {
        if (null == m_instance)
        {
            m_instance = new TongYong_Idle();
        }
        return m_instance;
    }

    public override void Enter(TongYong entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(TongYong entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(TongYong entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TongYong entityType, Telegram telegram)
    {


        return base.OnMessage(entityType, telegram);
    }
}
