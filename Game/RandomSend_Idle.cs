/*
 * A shared singleton state for RandomSend with no behaviour of its own. Every callback forwards to
 * State<RandomSend>, so messages get only the base handling.
 */
using UnityEngine;

public class RandomSend_Idle : State<RandomSend>
{
    private static RandomSend_Idle m_instance;
    public RandomSend_Idle() { }
    /// <summary>
    /// The instance is created lazily on first use and then reused.
    /// </summary>
    public static RandomSend_Idle Instance()
    {
        if (null == m_instance)
        {
            m_instance = new RandomSend_Idle();
        }
        return m_instance;
    }

    public override void Enter(RandomSend entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(RandomSend entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(RandomSend entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(RandomSend entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
