/*
 * Global message handler for ZZXiao entities, shared as one instance. Opening a new control
 * refreshes the HP/MP, skill and attribute views and then releases the screen lock. INIT releases
 * the lock and builds the stage table from the message. A server HP/MP packet is decoded, stored,
 * logged and shown, and other messages go to the base State handler.
 */
using UnityEngine;

public class ZZXiao_Global : State<ZZXiao>
{
    private static ZZXiao_Global m_instance;

    public ZZXiao_Global() { }
    public static ZZXiao_Global Instance()
    {
        if (null == m_instance)
        {
            m_instance = new ZZXiao_Global();
        }
        return m_instance;
    }
    public override void Enter(ZZXiao entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ZZXiao entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ZZXiao entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ZZXiao entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)MessageType.Msg_OpenNewCtrl)
        {
            entityType.ShowHpMp();
            entityType.ShowSkills();
            entityType.ShowAttribute();

            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == (int)MessageType.INIT)
        {
            entityType.closeScreenLock();

            // This is a direct cast, so a payload of another type throws InvalidCastException
            // instead of yielding null.
            DaToXiao xinxi = (DaToXiao)telegram._BehaObj;

            // FuBenTable receives the stage id at index 0 and the count at index 1, together with
            // the fubenXingji bytes and the entity's secondlist.
            int[] guanka_fuben = new int[2];
            guanka_fuben[0] = xinxi.guankaId;
            guanka_fuben[1] = xinxi.fubenCount;

            byte[] data = xinxi.fubenXingji;
            entityType.FuBenTable(entityType.secondlist, guanka_fuben, data);

            return true;
        }
        #region  角色属性信息 CMD_GR_HPMPNeedInfo
        if (telegram.Msg == (int)MessageType.SC_USER_HPMP)
        {
            SystemPackage read_zhuangTai = telegram._BehaObj as SystemPackage;
            entityType._CMD_GR_HPMPNeedInfo = new CMD_GR_HPMPNeedInfo();
            // Decodes the packet bytes into a CMD_GR_HPMPNeedInfo and also stores it in
            // GameDatas.tServerUserData._t_hpmp, where other code can read it. The Show calls run
            // only after both assignments.
            entityType._CMD_GR_HPMPNeedInfo = (CMD_GR_HPMPNeedInfo)(GameTools.BytesToStruct(read_zhuangTai.dataObj, typeof(CMD_GR_HPMPNeedInfo)));

            GameDatas.tServerUserData._t_hpmp = entityType._CMD_GR_HPMPNeedInfo;

            Debug.Log("当前血量 " + entityType._CMD_GR_HPMPNeedInfo.hp);
            Debug.Log("血量最大值 " + entityType._CMD_GR_HPMPNeedInfo.tophp);
            Debug.Log("当前蓝量 " + entityType._CMD_GR_HPMPNeedInfo.mp);
            Debug.Log("蓝量最大值 " + entityType._CMD_GR_HPMPNeedInfo.topmp);
            Debug.Log("技能栏一 " + entityType._CMD_GR_HPMPNeedInfo.skill1);
            Debug.Log("技能栏二 " + entityType._CMD_GR_HPMPNeedInfo.skill2);
            Debug.Log("技能栏三 " + entityType._CMD_GR_HPMPNeedInfo.skill3);
            Debug.Log("技能栏四 " + entityType._CMD_GR_HPMPNeedInfo.skill4);

            entityType.ShowHpMp();
            entityType.ShowSkills();
            entityType.ShowAttribute();
            return true;
        }
        #endregion
        return base.OnMessage(entityType, telegram);
    }
}
