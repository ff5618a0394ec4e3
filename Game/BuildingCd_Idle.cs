/*
 * A state that does nothing itself: every call is passed to the base state. BuildingCd_Send
 * switches into it after sending its request, so the entity rests here afterwards.
 */
using UnityEngine;

public class BuildingCd_Idle : State<BuildingCd>
{
    private static BuildingCd_Idle m_instance;

    public BuildingCd_Idle()
    {

    }

    public static BuildingCd_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingCd_Idle();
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

    /// <summary>
    /// Gives this state no message handling of its own.
    /// </summary>
    public override bool OnMessage(BuildingCd entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
