/*
 * Sends the add-bag-space request to the server once the client may log on to a room, then hands
 * the entity to BagSpace_Idle.
 */
using UnityEngine;

public class BagSpace_Send : State<BagSpace> {
    static BagSpace_Send m_instance;
    public BagSpace_Send()
    {

    }

    public static BagSpace_Send Instance()
    {
        if(m_instance == null)
        {
            m_instance = new BagSpace_Send();
        }
        return m_instance;
    }


    public override void Enter(BagSpace entityType)
    {

        base.Enter(entityType);
    }

    public override void Execute(BagSpace entityType)
    {

        // Checked on every Execute call: until the state is CAN_LOGON_ROOM nothing is sent and the
        // entity stays here to try again on the next call.
        if (SessionPool.GetClientState(GameDatas.sGameState) == t_GameLogonState.CAN_LOGON_ROOM)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(1); //发送增加背包请求

            // Leaving this state right after sending keeps the request from going out again on the
            // next Execute.
            entityType.GetFSM().ChangeState(BagSpace_Idle.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(BagSpace entityType)
    {
        base.Exit(entityType);
    }


    public override bool OnMessage(BagSpace entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
