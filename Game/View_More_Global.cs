/*
 * Shared state for View_More entities that reacts to the load message. It passes the telegram's
 * byte payload to the entity, queues an unpack message that carries the payload's first byte, then
 * builds the navigation array and registers the bring-in and dismiss handlers. All other messages,
 * and enter, update and exit, defer to the base state.
 */
using UnityEngine;

public class View_More_Global : State<View_More> {
    private static View_More_Global m_instance;

    public View_More_Global() {
    }

    /// <summary>
    /// Created lazily on first call, so every entity shares this one object; per-entity data lives
    /// on the View_More passed in.
    /// </summary>
    public static View_More_Global Instance() {
        if (m_instance == null) {
            m_instance = new View_More_Global();
        }
        return m_instance;
    }

    public override void Enter(View_More entityType) {
        base.Enter(entityType);
    }

    public override void Execute(View_More entityType) {
        base.Execute(entityType);
    }

    public override void Exit(View_More entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(View_More entityType, Telegram telegram) {
        switch (telegram.Msg) {
            case (int)MSGTYPE.MSG_VIEWMSG_LOAD:
                // The cast throws if the payload is not a byte array, and uc[0] below throws if
                // the array is empty.
                byte[] uc = (byte[])(telegram._BehaObj);

                entityType.ReadInfo(uc);
                // This is queued with a tiny delay after ReadInfo has already taken the payload.
                MessageDispatcher.Instance().DispatchMessage(0.0001f,
                    entityType.ID(), (int)MSGTYPE.MSG_UNPACKFY_BAG2,
                    (int)Unpackfy_TYPE.UNPACK_MORE_FROM_TOP,
                    entityType,
                    uc[0],
                    null);

                entityType.initNavigationArray();

                entityType.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, entityType._BringIn);
                entityType.ViewNavigation(NAVIGATION_MESSAGE.DISSMISS, entityType._DissMiss);
                return true;
            default:
                break;
        }
        
        return base.OnMessage(entityType, telegram);
    }

}
