/*
 * Sends command 1 to the server once the client reaches the in-game network state, then hands the
 * entity to BuildingCd_Idle.
 */
using UnityEngine;

public class BuildingCd_Send : State<BuildingCd>
{
    private static BuildingCd_Send m_instance;

    public BuildingCd_Send()
    {

    }

    public static BuildingCd_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BuildingCd_Send();
        }
        return m_instance;
    }

    public override void Enter(BuildingCd entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(BuildingCd entityType)
    {
        // If the client is not yet in the game state, nothing is sent and the check repeats the
        // next time Execute runs.
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)_Server_State_._G_NET_STATE_GAME)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1);
            // Leaving this state right after sending keeps the request from being sent again.
            entityType.GetFSM().ChangeState(BuildingCd_Idle.Instance());
        }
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
