/*
 * Singleton states for the GovmentSave entity's state machine. Send issues the request only in the
 * ACCOUNT_WANT_LOGIN client state and then moves to Idle. The global state handles reply 100: it
 * decodes a CMD_GR_GovmentSave and stores it in GameDatas, then lets the entity's delegateType
 * decide how panels are swapped. ViewNavigation reads the entity's navigation dictionaries, so
 * they are filled first in each case: cases 0 and 2 through the entity's init methods, case 6 by
 * hand.
 */
using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;

public class GovmentSave_Global : State<GovmentSave>
{
    private static GovmentSave_Global m_instance;
    public GovmentSave_Global()
    {
    }

    public static GovmentSave_Global Instance()
    {
        if (m_instance == null)
            m_instance = new GovmentSave_Global();
        return m_instance;
    }

    public override void Enter(GovmentSave entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(GovmentSave entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(GovmentSave entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(GovmentSave entityType, Telegram telegram)
    {
        if (telegram.Msg == 100)
        {

            SystemPackage package =
         (SystemPackage)telegram._BehaObj;

            entityType._cmd_gr_GovmentSave = new CMD_GR_GovmentSave();
            CMD_GR_GovmentSave data =
                (CMD_GR_GovmentSave)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_GovmentSave));

            // Stored before the switch, so the new data is kept for every delegateType, including
            // values that have no case.
            GameDatas.tServerUserData.c_gr_govmentsave = data;

            Debug.Log("应答官职等级Save " + data.cbGovLevel);

            // Case 0 sends ADD_OTHRE_BUTTOM and ADD_BUTTOM, and case 2 sends INIT_BUTTOM and
            // INIT_BUTTOM_BACK. Only case 6 calls closeScreenLock in this handler, and any other
            // value changes no panels.
            switch (entityType.delegateType)
            {
                case 0:
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 3 });
                    entityType.initNavigationArray();
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.ADD_OTHRE_BUTTOM, entityType._DissMiss);
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.ADD_BUTTOM, entityType._BringIn);
                    break;
                case 2:
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 3 });
                    entityType.initNavigationBackArray();
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.INIT_BUTTOM, entityType._DissMiss);
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.INIT_BUTTOM_BACK, entityType._BringIn);
                    break;
                case 6:
                    Debug.Log("@@@@@@@@@@@PANEL_MGR_DELEGATE_TYPE.UPDATE_GOVMENT@@@@@@@");
                    // Case 6 builds its arrays by hand instead of calling the init methods; each
                    // array is stored under key 0 of its own dictionary.
                    entityType.BringInPkg = new int[4] { 54, 14, 11, 13 };
                    entityType.DissMissPkg = new int[3] { 4, 5, 3 };
                    entityType.BringInBackPgk = new int[1] { 1 };
                    // New dictionaries on each reply, so a repeated reply does not hit
                    // Dictionary.Add's duplicate-key exception for key 0.
                    entityType._BringIn = new Dictionary<int, int[]>();
                    entityType._BringIn.Add(0, entityType.BringInPkg);
                    entityType._DissMiss = new Dictionary<int, int[]>();
                    entityType._DissMiss.Add(0, entityType.DissMissPkg);
                    entityType._BringInBack = new Dictionary<int, int[]>();
                    entityType._BringInBack.Add(0, entityType.BringInBackPgk);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW, new int[] { 54 });
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.INIT_BUTTOM, entityType._DissMiss);
                    entityType.ViewNavigation(NAVIGATION_MESSAGE.INIT_BUTTOM_BACK, entityType._BringIn);

                    entityType.closeScreenLock();

                    break;
            }
            // Message 100 is consumed whatever delegateType holds; other numbers go to the base
            // state.
            return true;
        }

        return base.OnMessage(entityType, telegram);
    }
}
public class GovmentSave_Send : State<GovmentSave>
{
    private static GovmentSave_Send m_instance;
    public GovmentSave_Send()
    {
    }

    public static GovmentSave_Send Instance()
    {
        if (m_instance == null)
            m_instance = new GovmentSave_Send();
        return m_instance;
    }

    public override void Enter(GovmentSave entityType)
    {
        // Outside this client state nothing is sent, and the machine stays in Send.
        if (SessionPool.GetClientState(GameDatas.sGameState) == SessionPool.ClientAccountState.ACCOUNT_WANT_LOGIN)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(ACCOUNT_STATE.REQUEST_REGISTER_ON_MESSAGE);
            // The switch to Idle happens inside Enter, and Send's base.Enter still runs after it
            // returns.
            entityType.GetFSM().ChangeState(GovmentSave_Idle.Instance());
        }

        base.Enter(entityType);
    }

    public override void Execute(GovmentSave entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(GovmentSave entityType)
    {

        base.Exit(entityType);
    }

    public override bool OnMessage(GovmentSave entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// Idle adds no handling of its own; each of its overrides only calls the base.
/// </summary>
public class GovmentSave_Idle : State<GovmentSave>
{
    private static GovmentSave_Idle m_instance;
    public GovmentSave_Idle()
    {
    }

    public static GovmentSave_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new GovmentSave_Idle();
        return m_instance;
    }

    public override void Enter(GovmentSave entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(GovmentSave entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(GovmentSave entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(GovmentSave entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
