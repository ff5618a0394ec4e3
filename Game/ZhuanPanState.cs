/*
 * Holds two lazily created singleton states for the wheel's state machine. Neither adds any
 * behaviour, so messages sent to the wheel fall through to the base State handling.
 */
using UnityEngine;
public class ZhuanPan_Global : State<ZhuanPan>
{
    private static ZhuanPan_Global mInstance;

    public static ZhuanPan_Global Instance()
    {
        if (mInstance == null)
        {
            mInstance = new ZhuanPan_Global();
        }
        return mInstance;
    }

    public override void Enter(ZhuanPan entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZhuanPan entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZhuanPan entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// No message type is handled here; every telegram goes to the base state.
    /// </summary>
    public override bool OnMessage(ZhuanPan entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

public class ZhuanPan_Idle : State<ZhuanPan>
{
    private static ZhuanPan_Idle mInstance;

    /// <summary>
    /// Created on the first call and shared by every wheel.
    /// </summary>
    public static ZhuanPan_Idle Instance()
    {
        if (mInstance == null)
        {
            mInstance = new ZhuanPan_Idle();
        }
        return mInstance;
    }

    public override void Enter(ZhuanPan entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZhuanPan entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZhuanPan entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ZhuanPan entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
