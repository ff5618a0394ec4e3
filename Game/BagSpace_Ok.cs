/*
 * State for a BagSpace entity whose overrides only forward to the base State, with one shared
 * instance created on first use through Instance().
 */
using UnityEngine;

public class BagSpace_Ok : State<BagSpace> {
    static BagSpace_Ok m_instance;
    public BagSpace_Ok()
    {

    }

    public static BagSpace_Ok Instance()
    {
        if(m_instance == null)
        {
            m_instance = new BagSpace_Ok();
        }
        return m_instance;
    }

    public override void Enter(BagSpace entityType)
    {

        base.Enter(entityType);
    }

    public override void Execute(BagSpace entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(BagSpace entityType)
    {
        base.Exit(entityType);
    }


    /// <summary>
    /// No message is handled here; all go to the base implementation.
    /// </summary>
    public override bool OnMessage(BagSpace entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
