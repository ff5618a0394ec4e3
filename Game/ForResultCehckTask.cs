/*
 * A pass-through state whose only work is to call ForResultCheckTask on the owner every update;
 * NewUserTaskGlobal enters it on message 2 while the server state is below skipNumber.
 */
using UnityEngine;


public class ForResultCehckTask : State<NewUserTask>
{
    private static ForResultCehckTask m_instance;
    public ForResultCehckTask() { }
    #region 获取单例 

    public static ForResultCehckTask Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ForResultCehckTask();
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
        // Runs again on each update for as long as this state stays current.
        entityType.ForResultCheckTask();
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
