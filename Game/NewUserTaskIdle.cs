/*
 * A state with no behaviour of its own: Enter, Execute, Exit and OnMessage all defer to the State
 * base class, so it leaves the owner untouched until another state is chosen.
 */
using UnityEngine;


public class NewUserTaskIdle : State<NewUserTask>
{
    private static NewUserTaskIdle m_instance;
    public NewUserTaskIdle() { }
    #region 获取单例 

    public static NewUserTaskIdle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new NewUserTaskIdle();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(NewUserTask entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(NewUserTask entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
