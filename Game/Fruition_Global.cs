/*
 * Handles the server replies for a Fruition entity as one shared State<Fruition> whose Enter,
 * Execute and Exit only defer to the base state. OnMessage checks the telegram's Msg against four
 * message types, acts on the entity passed in and returns true. Any other message is passed to
 * base.OnMessage. The receive and error replies unpack a SystemPackage's byte payload into a
 * struct before using it.
 */
using UnityEngine;
//事件：通用状态

public class Fruition_Global : State<Fruition>
{
    private static Fruition_Global m_instance;
    public Fruition_Global() { }

    /// <summary>
    /// The instance is created on the first call, and later calls return the same object. It keeps
    /// no per-entity data; all state lives on the Fruition argument.
    /// </summary>
    public static Fruition_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Fruition_Global();
        }
        return m_instance;
    }

    public override void Enter(Fruition entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Fruition entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Fruition entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Fruition entityType, Telegram telegram)
    {
        //反馈码信息
       if(telegram.Msg == MsgType.CMD_Collect_Response)
           {
                if(entityType.isReceivce == false)
                {
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.CMD_HAS_GETALWARDS,new int[]{53});
                }
                else
                {
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.CMD_GETALWARDS,new int[]{53});
                }
               
               UnityEngine.Debug.Log("申请结束");
               entityType.isReceivce = true;
               return true;
           }

        //领取任务
       if(telegram.Msg == MsgType.CMD_Collect_Receive)
       {
           // The cast requires _BehaObj to be a SystemPackage, and its dataObj bytes are converted
           // into a CMD_GR_FruitionInfo.
           SystemPackage sesspackage = (SystemPackage)telegram._BehaObj;
           CMD_GR_FruitionInfo sesbage = (CMD_GR_FruitionInfo)GameTools.BytesToStruct(sesspackage.dataObj,typeof(CMD_GR_FruitionInfo));
           UnityEngine.Debug.Log("编号 "+sesbage.cbFruitionId);
           UnityEngine.Debug.Log("时间 "+ GameTools.CstringZero(System.Text.Encoding.Unicode.GetString (sesbage.szFinishedTime)));
///---------通过缓存发送给视图层-----------------------------------------
           FrnReceivceData fdata ;
           fdata = new FrnReceivceData();
           fdata.id = sesbage.cbFruitionId;
           // szFinishedTime is decoded as UTF-16, with Encoding.Unicode, into the cached entry.
           fdata.time = System.Text.Encoding.Unicode.GetString (sesbage.szFinishedTime);
           // Each receive appends a new entry, so repeated receives of the same id add duplicates,
           // while cmd_gr_fruCache holds only the latest struct.
           entityType._FrnReceivceDataCache.Add(fdata);
           entityType.cmd_gr_fruCache = sesbage;
///--------------------------------------------------------------------
           return true;
       }

       //申请领取任务响应失败
       if(telegram.Msg == MsgType.CMD_Collect_Response_Err)
       {
           UnityEngine.Debug.Log("申请失败");
           return true;
       }

        //领取错误
       if(telegram.Msg == MsgType.CMD_Collect_Receive_Err)
       {
           SystemPackage sesspackage = (SystemPackage)telegram._BehaObj;
           CMD_GR_FruitionError sesbage = (CMD_GR_FruitionError)GameTools.BytesToStruct(sesspackage.dataObj,typeof(CMD_GR_FruitionError));
           UnityEngine.Debug.Log(sesbage.dwErrorID);
           // The error id is only logged; the lasting effect is releasing the screen lock.
           entityType.closeScreenLock();
           return true;
       }
       return base.OnMessage(entityType,telegram);
    }
}
