/*
 * Handles the server's reply carrying building and other cooldown times for a BuildingCd entity. A
 * single shared instance unpacks the reply payload into a CMD_GR_CDInfo, stores it on the entity
 * and in GameDatas.tServerUserData, refreshes the building data node and the left-side navigation,
 * then releases the screen lock.
 */
using UnityEngine;

public class BuildingCd_Global : State<BuildingCd>
{
    private static BuildingCd_Global m_instance;

    public BuildingCd_Global()
    {

    }

    /// <summary>
    /// Created lazily on the first call; later calls return the same object, so it holds no
    /// per-entity state.
    /// </summary>
    public static BuildingCd_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingCd_Global();
        }
        return m_instance;
    }

    public override void Enter(BuildingCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BuildingCd entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(BuildingCd entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BuildingCd entityType, Telegram telegram)
    {
        // Only server-reply messages are handled here; any other message goes to the base state.
        if (telegram.Msg == (int)_FSM_MESSAGE._FSM_MESSAGE_SERVER_BACK)
        {
            SystemPackage pak = (SystemPackage)telegram._BehaObj;
            // Converts the raw payload bytes into the CMD_GR_CDInfo struct layout.
            CMD_GR_CDInfo result = (CMD_GR_CDInfo)(GameTools.BytesToStruct(pak.dataObj, typeof(CMD_GR_CDInfo)));
            entityType._cmd_gr_info = new CMD_GR_CDInfo();
            entityType._cmd_gr_info = result;
            // Also stored globally so code outside this entity can read the latest cooldowns.
            GameDatas.tServerUserData.c_gr_cd = result;
            Debug.Log(result.dwBuildingSock1Time);
            Debug.Log(result.dwBuildingSock2Time);
            Debug.Log(result.dwBuildingSock3Time);
            Debug.Log(result.dwBuildingSock4Time);
            Debug.Log(result.dwRevenueTime);
            Debug.Log(result.dwTraningTime);
            Debug.Log(result.dwItemUpgradeTime);
            Debug.Log(result.dwWarTime);
            Debug.Log("当前到第几个建筑队列" + result.cbBuildQueue);

            entityType.UpdataViewItem(NAVIGATION_MESSAGE._NAVIGATION_BUILDING_UPDATE, new int[] { (int)NAVIGATION_ITEM_NAME._NI_DATA_NODE });
            entityType.ViewNavigation(NAVIGATION_MESSAGE._NAVIGATION_LEFT_TOP, entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE._NAVIGATION_LEFT, entityType._BringIn);
            // The screen lock is released only after the views are refreshed; returning true marks
            // the message as handled.
            entityType.closeScreenLock();


            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
