/*
 * Sends the arena save request when the ArenaSave machine enters this state. If the session pool
 * reports SERVER_OPERATION_OK for the game state, command 1 goes to the server and the machine
 * moves to ArenaSave_Idle. Otherwise nothing is sent and the machine stays here.
 */
using UnityEngine;

/// <summary>
/// 往服务器发送数据
/// </summary>
public class ArenaSave_Send : State<ArenaSave>
{
    private static ArenaSave_Send m_instance;
    public ArenaSave_Send()
    { }
    public static ArenaSave_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ArenaSave_Send();

        }
        return m_instance;
    }
    public override void Enter(ArenaSave entityType)
    {
        // When the session is not ready, no request is made and no state change happens.
        if (SessionPool.GetClientState(GameDatas.sGameState)
           == (int)GameStates.SERVER_OPERATION_OK)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1);
            // The switch happens inside Enter, before base.Enter below runs for this state.
            entityType.GetFSM().ChangeState(ArenaSave_Idle.Instance());
        }
        base.Enter(entityType);
    }
    public override void Execute(ArenaSave entityType)
    {

        base.Execute(entityType);
    }


    public override void Exit(ArenaSave entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ArenaSave entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}
