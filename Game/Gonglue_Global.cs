/*
 * Global message handler for Gonglue entities, kept as one shared instance because it holds no
 * per-entity fields. Two message types run the same refresh: Des(), then a bring-in and a dismiss
 * navigation step. A third message type loads a byte payload into the entity, and anything else
 * goes to the base State handler.
 */
using UnityEngine;

public class Gonglue_Global : State<Gonglue>
{
    private static Gonglue_Global m_instance;
    public Gonglue_Global() { }
    /// <summary>
    /// Created on the first call and reused for every Gonglue after that.
    /// </summary>
    public static Gonglue_Global Instance()
    {
        if (null == m_instance)
        {
            m_instance = new Gonglue_Global();
        }
        return m_instance;
    }
    public override void Enter(Gonglue entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Gonglue entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Gonglue entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(Gonglue entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)MessageType.GONGLUE)
        {
            entityType.Des();
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRING_IN, entityType._BringIn);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISSMISS, entityType._DissMiss);
            return true;
        }

        if (telegram.Msg == (int)MessageType.JINLUE)
        {
            entityType.Des();
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRING_IN, entityType._BringIn);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISSMISS, entityType._DissMiss);
            return true;
        }

        if (telegram.Msg == (int)MessageType.STR2INT)
        {   
            // The payload must be a SystemPackage, because with any other type the as-cast yields
            // null and reading dataObj on the next line throws.
            SystemPackage dataObj = telegram._BehaObj as SystemPackage;
            byte[] tempbyte = dataObj.dataObj;
            entityType.Read(tempbyte);
                Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
