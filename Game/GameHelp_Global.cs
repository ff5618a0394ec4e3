/*
 * Single shared state object for GameHelp, created on first request. Its enter, execute, exit and
 * message hooks add nothing and defer to the base State.
 */
using UnityEngine;

public class GameHelp_Global : State<GameHelp>
{
    private static GameHelp_Global m_instance;

    /// <summary>
    /// Creates the one instance on the first call and returns that same object on every later call.
    /// </summary>
    public static GameHelp_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GameHelp_Global();
        }

        return m_instance;
    }

    public override void Enter(GameHelp entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(GameHelp entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(GameHelp entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(GameHelp entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
