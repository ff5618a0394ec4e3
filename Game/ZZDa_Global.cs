/*
 * Singleton state for ZZDa entities whose lifecycle calls only forward to the base State, so its
 * work is all in OnMessage. A MsgDaGuanKa telegram carries a number that drives the entity's table
 * and info panels. A MsmXiaoGuanKa telegram carries a SystemPackage whose bytes are packed into a
 * DaToXiao and forwarded, after the view transitions, to the ZhengZha_Fu entity as MsgXiaoGuanKa.
 * Any other message falls through to the base state.
 */
using UnityEngine;

public class ZZDa_Global : State<ZZDa>
{
    private static ZZDa_Global m_instance;

    public ZZDa_Global()
    { }

    public static ZZDa_Global Instance()
    {
        // Created on first call and then reused, so it keeps no per-entity data; each call
        // receives its entity.
        if (m_instance == null)
        {
            m_instance = new ZZDa_Global();
        }
        return m_instance;
    }

    public override void Enter(ZZDa entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZZDa entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZZDa entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ZZDa entityType, Telegram telegram)
    {
        switch ((MessageType)telegram.Msg)
        {
            case MessageType.MsgDaGuanKa:
                {
                    // The payload must be a boxed int, or this unboxing cast throws.
                    int n_Num = (int)(telegram._BehaObj);
                    entityType.GuanKaTable(entityType._firstlist, n_Num);
                    entityType.GuanKaInfo(entityType._firstlist_right);
                    return true;
                }
            case MessageType.MsmXiaoGuanKa:
                {
					Zhengzhan.backType = BackType.Back_FB;
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_FADE_OUT, entityType._DissMiss);
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_FADE_IN, entityType._BringIn);
                    SystemPackage _SystemP = (SystemPackage)(telegram._BehaObj);
                    byte[] data = _SystemP.dataObj;
                    DaToXiao dx;
                    dx = new DaToXiao();

                    // The byte cast keeps only the low 8 bits, so 300 becomes 44.
                    dx.guankaId = ((byte)PublicBianLiang.fubenId);
                    Debug.Log("~~~~~~~~开启的大关卡ID : " + dx.guankaId);
                    if (entityType.gkInfoItem != null)
                        entityType.gkInfoItem.SetTextInfo(string.Empty);
                    // One byte per small level: the count is the array length and the same array
                    // is passed as fubenXingji.
                    dx.fubenCount = data.Length;
                    Debug.Log("~~~~~~~~开启的小关卡数量 : " + dx.fubenCount);
                    dx.fubenXingji = data;
                    // Returning true below marks the telegram handled, so the base state never
                    // sees it.
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)BaseEntityType.ZhengZha_Fu, (int)MessageType.MsgXiaoGuanKa, entityType, dx, null);
                    return true;
                }
            default:
                return base.OnMessage(entityType, telegram);
        }

        
    }
}
