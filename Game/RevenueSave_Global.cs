/*
 * Handles the server reply for RevenueSave. When a telegram's message number is 100, it turns the
 * package's bytes into a CMD_GR_RevenueSave struct, stores it on the entity and in
 * GameDatas.tServerUserData, logs its counters and cooldown seconds, and asks the entity to
 * refresh the hall view's revenue point. Other messages go to the base State handler, and one
 * lazily created instance is shared through Instance().
 */
using UnityEngine;


public class RevenueSave_Global : State<RevenueSave>
{
    private static RevenueSave_Global m_instance;

    public RevenueSave_Global()
    {

    }

    public static RevenueSave_Global Instance()
    {
        if (m_instance==null)
        {
            m_instance = new RevenueSave_Global();
        }
        return m_instance;
    }

    public override void Enter(RevenueSave entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(RevenueSave entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(RevenueSave entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(RevenueSave entityType, Telegram telegram)
    {
        switch (telegram.Msg)
        {
            case 100:
                #region
                // The cast assumes message 100 carries a SystemPackage in _BehaObj; any other
                // object throws InvalidCastException.
                SystemPackage dataPKg = (SystemPackage)telegram._BehaObj;
                CMD_GR_RevenueSave resCmd = (CMD_GR_RevenueSave)GameTools.BytesToStruct(dataPKg.dataObj, typeof(CMD_GR_RevenueSave));
                entityType._cmd_gr_revenuesave = resCmd;
                // A second copy in the global user data makes the values readable without a
                // reference to the entity.
                GameDatas.tServerUserData.c_gr_revenuesave= resCmd;
                Debug.Log("征收次数" + GameDatas.tServerUserData.c_gr_revenuesave.cbRevenueCnt);
                Debug.Log("Cd时间" + GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond);
                Debug.Log("强征次数" + GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt);
                entityType.UpdataViewItem(NAVIGATION_MESSAGE.MSG_UPDATA_HALL_DATE, (int)e_UPDATA_HALL_POINT.P_REVENUE);
                Debug.Log("应答征税信息" + entityType._cmd_gr_revenuesave.Value.cbRevenueCnt);
                // Returning true marks the telegram as handled, so the base handler is skipped.
                return true;
                #endregion
        }
        return base.OnMessage(entityType, telegram);
    }
}
