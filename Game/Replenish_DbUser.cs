/*
 * Implements the states that request HP and MP replenishment for a Replenish entity and log the
 * server's answer. Replenish_Send sends the request selected by the entity's wSubCode while the
 * session is connecting, then waits in Replenish_Idle. Replenish_Global.OnMessage decodes the
 * replies: for HP or MP success it reads cost and gain, for silver shortage it only logs, and for
 * server errors it logs IDs 7, 8 and 9. The replies only reach the debug log, with no view update
 * or screen lock handling. Each state is a lazily created shared instance.
 */
using UnityEngine;
/// <summary>
/// __________补充粮食与补充魔法相关的状态
/// </summary>

/// ___________________________________________全局状态_______________________________________________________
//_____________________________________________全局状态_______________________________________________________

public class Replenish_Global : State<Replenish>
{
    private static Replenish_Global m_instance;
    public Replenish_Global()
    {

    }
    public static Replenish_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Replenish_Global();
        }
        return m_instance;
    }
    public override void Enter(Replenish entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Replenish entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(Replenish entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Every recognized reply returns true. A server-error reply whose ID is not 7, 8 or 9 falls
    /// through to the base handler.
    /// </summary>
    public override bool OnMessage(Replenish entityType, Telegram telegram)
    {
        /// *_*发送补充粮食 状态机接受成功消息
        if (telegram.Msg == TelMessageType.Tel_Replenish_HP_Success)
        {
            // HP and MP success carry the same CMD_GR_ReplenishResult layout, read from the
            // package bytes. dwCost and dwGain are only logged.
            SystemPackage systemPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_ReplenishResult cmdReplenish = (CMD_GR_ReplenishResult)GameTools.BytesToStruct(systemPackage.dataObj, typeof(CMD_GR_ReplenishResult));
            Debug.Log(" 补血 消耗的..粮食,魔法 " + cmdReplenish.dwCost);
            Debug.Log(" 补血 实际领取到的数量 " + cmdReplenish.dwGain);
            Debug.Log(" 补血成功 ");
            return true;
        }
        /// *_*发送补充魔法 状态机接受成功消息
        if (telegram.Msg == TelMessageType.Tel_Replenish_MP_Success)
        {
            SystemPackage systemPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_ReplenishResult cmdReplenish = (CMD_GR_ReplenishResult)GameTools.BytesToStruct(systemPackage.dataObj, typeof(CMD_GR_ReplenishResult));
            Debug.Log("补魔 消耗的..粮食,魔法 " + cmdReplenish.dwCost);
            Debug.Log("补魔 实际领取到的数量 " + cmdReplenish.dwGain);
            Debug.Log("补魔法成功");
            return true;
        }
        /// *_*发送补充 状态机接受银币不足消息
        if (telegram.Msg == TelMessageType.Tel_Replenish_Silver_Limit)
        {
            Debug.Log("银币不足");
            return true;
        }
        /// *_*货币补充 状态机接受错误消息
        if (telegram.Msg == TelMessageType.Tel_Replenish_Server_Error)
        {
            SystemPackage systemPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_ReplenishError cmdReplenishError = (CMD_GR_ReplenishError)GameTools.BytesToStruct(systemPackage.dataObj, typeof(CMD_GR_ReplenishError));
            // Error IDs map to the step that failed: 9 is the MP query, 8 the HP query, and 7 the
            // state and inventory query.
            if (cmdReplenishError.dwErrorID == 9)
            {
                Debug.Log("9-MP时数据库查询异常");
                return true; 
            }
            if (cmdReplenishError.dwErrorID == 8)
            {
                Debug.Log("8-HP时数据库查询异常");
                return true; 
            }
            if (cmdReplenishError.dwErrorID == 7)
            {
                Debug.Log("7-获取状态及库存资源等时查询异常");
                return true;
            }

        }
        return base.OnMessage(entityType, telegram);
    }

}

/// ____________________________________________发送消息 待机______________________________________________
//_____________________________________________发送消息 待机______________________________________________

public class Replenish_Send : State<Replenish>/// Replenish_Send 发送消息状态
{
    private static Replenish_Send m_instance;
    public Replenish_Send()
    {

    }
    public static Replenish_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Replenish_Send();
        }
        return m_instance;
    }
    public override void Enter(Replenish entityType)
    {
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)GameState.GameState_StartConnect)/// 如果是连接状态
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // wSubCode chooses which replenish request goes out, so the entity must hold the
            // intended code before it enters this state.
            entityType.CmdToServer(entityType.wSubCode);
            // Moves to idle only after a send; when not connected the FSM stays here with nothing
            // sent.
            entityType.GetFSM().ChangeState(Replenish_Idle.Instance());
        }
        base.Enter(entityType);
    }
    public override void Execute(Replenish entityType)
    {


        base.Execute(entityType);
    }
    public override void Exit(Replenish entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Replenish entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Waits for the replenish reply; the global state handles it, so every hook here defers to the
/// base.
/// </summary>
public class Replenish_Idle : State<Replenish>/// Idle 待机状态
{
    private static Replenish_Idle m_instance;
    public Replenish_Idle()
    {

    }
    public static Replenish_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Replenish_Idle();
        }
        return m_instance;
    }
    public override void Enter(Replenish entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Replenish entityType)
    {


        base.Execute(entityType);
    }
    public override void Exit(Replenish entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Replenish entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
