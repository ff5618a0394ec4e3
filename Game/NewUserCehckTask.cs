/*
 * A pass-through state that calls checkTask on the owner every update; NewUserTaskGlobal enters it
 * on message 1, and on message 0 when TCHnum1 is not 1, while the server state is below
 * skipNumber.
 */
using UnityEngine;


public class NewUserCehckTask : State<NewUserTask>
{
    private static NewUserCehckTask m_instance;
    public NewUserCehckTask() { }
    #region 获取单例 
    
    public static NewUserCehckTask Instance()
    {
        if (m_instance == null)
        {
            m_instance = new NewUserCehckTask();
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
        // Called again on each frame for as long as this state stays current.
        entityType.checkTask();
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
