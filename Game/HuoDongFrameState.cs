/*
 * Holds two states for the window's state machine, each a lazily created singleton. The idle state
 * adds nothing. The global state turns incoming message types into actions on the window, either
 * replaying the navigation maps it has prepared or locking and unlocking its buttons.
 */
using UnityEngine;
public class HuoDongFrame_Global : State<HuoDongFrame>
{
    /// <summary>
    /// Made on the first Instance call and then reused, so it holds no per-window data; the window
    /// is passed in on every call.
    /// </summary>
    private static HuoDongFrame_Global mInstance;

    public static HuoDongFrame_Global Instance()
    {
        if (mInstance == null)
        {
            mInstance = new HuoDongFrame_Global();
        }
        return mInstance;
    }

    public override void Enter(HuoDongFrame entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(HuoDongFrame entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(HuoDongFrame entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true for each message type it handles and passes any other to the base state.
    /// XIULIANSHI, HUODONGJIANGLI and huodongzhong replay the maps built by the last Navigation
    /// call. The haoyoujiangli message rebuilds them first, so the layout matches the current
    /// isHaveFd.
    /// </summary>
    public override bool OnMessage(HuoDongFrame entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_XIULIANSHI)
        {
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, entityType._DissMissBack);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, entityType._BringIn);
            return true;
        }
        // ZhuanPan sends BAIFANG when a spin starts; HIDE, sent when the wheel stops, turns the
        // controls back on.
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_BAIFANG)
        {
            entityType.SetCtlEnabled(false);
            return true;
        }
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_HIDE)
        {
            entityType.SetCtlEnabled(true);
            return true;
        }
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_HUODONGJIANGLI)
        {
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, entityType._DissMissBack);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, entityType._BringIn);
            return true;
        }
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_huodongzhong)
        {
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, entityType._DissMissBack);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, entityType._BringIn);
            return true;
        }
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_haoyoujiangli)
        {
            entityType.initNavigationArray();
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_DISMISS_BACK, entityType._DissMissBack);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_MESSAGE_BRINGIN, entityType._BringIn);
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}



public class HuoDongFrame_Idle : State<HuoDongFrame>
{
    private static HuoDongFrame_Idle mInstance;

    /// <summary>
    /// Shared by every window; its handlers only defer to the base State.
    /// </summary>
    public static HuoDongFrame_Idle Instance()
    {
        if (mInstance == null)
        {
            mInstance = new HuoDongFrame_Idle();
        }
        return mInstance;
    }

    public override void Enter(HuoDongFrame entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(HuoDongFrame entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(HuoDongFrame entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(HuoDongFrame entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
