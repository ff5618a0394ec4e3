/*
 * Handles notice telegrams for the MSG entity through one shared state object. OnMessage checks
 * the telegram id against 100 to 104. For ids 102, 103 and 104, the payload is a SystemPackage,
 * and GameTools.BytesToStruct maps its dataObj bytes onto a struct. A received notice is stored on
 * the entity, and the entity's FSM moves to MSG_ShowDia; the two error ids release the screen lock
 * and log.
 */
using UnityEngine;
using System.Text;

public class MSG_Global : State<MSG>
{
    private static MSG_Global m_instance;
    public MSG_Global()
    {

    }
    /// <summary>
    /// Lazily creates one instance shared by every MSG entity using this state, so per-entity data
    /// lives on the MSG argument, not here.
    /// </summary>
    public static MSG_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new MSG_Global();
        }
        return m_instance;
    }

    public override void Enter(MSG entityType)
    {
        base.Enter(entityType);


    }

    public override void Execute(MSG entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(MSG entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(MSG entityType, Telegram telegram)
    {
        //请求公告
        if (telegram.Msg == 100)
        {


            // Id 100 is consumed without action; returning true keeps it from reaching
            // base.OnMessage.
            return true;
        }
        //无公告
        if (telegram.Msg == 101)
        {
            // MSG.iSReadMsg is static, so setting it affects every MSG user, not just this entity.
            MSG.iSReadMsg = true;
            Debug.Log("101无公告信息");

            return true;
        }



        //接收到一条公告
        if (telegram.Msg == 102)
        {
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;

            CMD_GR_GameNotice info = (CMD_GR_GameNotice)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(CMD_GR_GameNotice));

            // Stored on the entity before the state change so the notice is already in place when
            // MSG_ShowDia takes over.
            entityType.cmd_gr_notice = info;
            // cbContent is decoded as little-endian UTF-16 through Encoding.Unicode, then passed
            // through GameTools.CstringZero, only for the log.
            Debug.Log("@@@@@@内容@@@@@@@@: " + GameTools.CstringZero(Encoding.Unicode.GetString(info.cbContent)));
            Debug.Log("@@@@@@类型@@@@@@@@: " + info.cbType);
            
            entityType.GetFSM().ChangeState(MSG_ShowDia.Instance());

            return true;
        }

        //请求公告失败
        if (telegram.Msg == 103)
        {
            // Both error ids release the screen lock first, then parse the same CMD_GR_NoticeError
            // layout only to log dwErrorID.
            entityType.closeScreenLock();
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_NoticeError info = (CMD_GR_NoticeError)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(CMD_GR_NoticeError));

            Debug.Log("103错误 "+ info.dwErrorID);
            return true;
        }


        //请求时间出错
        if (telegram.Msg == 104)
        {
            entityType.closeScreenLock();
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;

            CMD_GR_NoticeError info = (CMD_GR_NoticeError)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(CMD_GR_NoticeError));

            Debug.Log("104错误 " + info.dwErrorID);

          
            return true;
        }





        // Ids not matched above fall through to the base state, whose return value is passed back.
        return base.OnMessage(entityType, telegram);
    }


}
