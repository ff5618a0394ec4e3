/*
 * Redraws the building view on entry using the entity's current data, without asking the server.
 * It makes the same view calls as the server-reply handler, with no screen-lock release.
 */
using UnityEngine;

public class BuildingCd_Refurbish : State<BuildingCd>
{
    private static BuildingCd_Refurbish m_instance;

    public BuildingCd_Refurbish()
    {

    }

    public static BuildingCd_Refurbish Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingCd_Refurbish();
        }
        return m_instance;
    }

    public override void Enter(BuildingCd entityType)
    {
        // The views are refreshed before base.Enter runs.
        entityType.UpdataViewItem(NAVIGATION_MESSAGE._NAVIGATION_BUILDING_UPDATE, new int[] { (int)NAVIGATION_ITEM_NAME._NI_DATA_NODE });
        entityType.ViewNavigation(NAVIGATION_MESSAGE._NAVIGATION_LEFT_TOP,  entityType._DissMiss);
        entityType.ViewNavigation(NAVIGATION_MESSAGE._NAVIGATION_LEFT,  entityType._BringIn);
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
        return base.OnMessage(entityType, telegram);
    }
}
