/*
 * Waiting state that BagSpace_Send switches to once the bag request has been sent; each override
 * only forwards to the base State, so it adds no behaviour of its own.
 */
using UnityEngine;

public class BagSpace_Idle : State<BagSpace> {
    static BagSpace_Idle m_instance;
    public BagSpace_Idle()
    {

    }

    public static BagSpace_Idle Instance()
    {
        if(m_instance == null)
        {
            m_instance = new BagSpace_Idle();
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


    public override bool OnMessage(BagSpace entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
