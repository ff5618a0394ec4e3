/*
 * Handles the server's reply to a bag-space purchase for a BagSpace entity. A success telegram
 * refreshes the item and user views and shows a confirmation dialog. An error telegram decodes an
 * error code from the packet bytes and reports it. Every handled branch calls
 * initBackNaviGationArray and then closeScreenLock before returning true; anything else is passed
 * to the base State.
 */
using UnityEngine;

public class BagSpace_Global : State<BagSpace> {
    static BagSpace_Global m_instance;
    public BagSpace_Global()
    {

    }

    /// <summary>
    /// Creates one shared instance on the first call and returns that same object afterwards, so
    /// every BagSpace entity uses it.
    /// </summary>
    public static BagSpace_Global Instance()
    {
        if(m_instance == null)
        {
            m_instance = new BagSpace_Global();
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
        if (telegram.Msg == (int)Msg_Type.Sucess) //说明操作成功
        {
			entityType.UpdataViewItem (NAVIGATION_MESSAGE.GR_USER_INSURE_ITEM, new int[1]{46});
			entityType.UpdataViewUser(new int[3]{2,1,30});
            entityType.dialogue(100, "购买背包成功,消耗[" + 30 + "]金币"); //对话框
            entityType.initBackNaviGationArray();
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == (int)Msg_Type.Error)
        {
            // The error payload is a SystemPackage whose dataObj bytes are read as a
            // CMD_GR_BagSpaceError struct.
            SystemPackage mPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_BagSpaceError error = (CMD_GR_BagSpaceError)GameTools.BytesToStruct(mPackage.dataObj, typeof(CMD_GR_BagSpaceError));
            int error_code = (int)error.dwErrorCode;

            if (error_code == 1) //金币不足
            {
                entityType.dialogue(100, "金币不足"); //对话框
                entityType.initBackNaviGationArray();
                entityType.closeScreenLock();
                Debug.Log("金币不足");
                return true;
            }
            if (error_code == 2) //已经达到最大容量不可增加
            {
                entityType.dialogue(100, "已达到最大容量,不可再增加"); //对话框
                entityType.initBackNaviGationArray();
                entityType.closeScreenLock();
                Debug.Log("已达到最大容量，不可再增加");
                return true;
            }
            // Codes other than 1, 2 and 9 are not handled here and fall through to base.OnMessage
            // below; code 9 shows no dialog.
            if (error_code == 9) //其它错误
            {
                entityType.initBackNaviGationArray();
                entityType.closeScreenLock();
                Debug.Log("其它错误");
                return true;
            }
        }

        return base.OnMessage(entityType, telegram);
    }
}
