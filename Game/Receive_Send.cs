/*
 * Defines the sending state of the ReceiveModel machine. On telegram 2000 it unwraps the
 * SystemPackage, may first raise message 1003 on the entity, then hands the package to SessionPool
 * and records it in the entity's sendQueue. All other telegrams, and the enter, execute and exit
 * hooks, go to the base state.
 */
using UnityEngine;

//玩家
public class Receive_Send : State<ReceiveModel>
{ 
    private static Receive_Send m_instance;
    public Receive_Send()
    { 
    }
    /// <summary>
    /// Lazily creates one shared instance that every caller reuses.
    /// </summary>
    public static Receive_Send Instance()
    { 
        if (m_instance == null)
        { 
            m_instance = new Receive_Send(); 
        }
        return m_instance;
    } 
    public override void Enter(ReceiveModel entityType)
    { 
        base.Enter(entityType);
    }
    public override void Execute(ReceiveModel entityType)
    { 
        base.Execute(entityType); 
    }
    public override void Exit(ReceiveModel entityType)
    { 
        base.Exit(entityType);
    }
    public override bool OnMessage(ReceiveModel entityType, Telegram telegram)
    {  
        if (telegram.Msg == 2000)
        {
            ClientSqllite.tempStringText = "BeginSendToServer";
            // The cast throws InvalidCastException if the telegram payload is not a SystemPackage.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            // The && chain skips this block for any package with main command 12, and for sub
            // command 11, 200 or 201 under any main command. For example, main 5 with sub 11 skips
            // it, while main 230 with sub 145 enters it.
            if (package.wMainCmdID != 12 && package.wSubCmdID != 11 && package.wSubCmdID != 200 && package.wSubCmdID != 201)
            {//移动
                bool isFlash = true;
                // Within main command 230, only sub commands 145 and 21 stop message 1003. Every
                // other package that passes the outer test can raise it.
                if (package.wMainCmdID == 230)
                {//闪烁光圈
                    if (package.wSubCmdID == 145 || package.wSubCmdID == 21)//145:愿力开始  21副本刷新怪物
                    {
                        isFlash = false;
                    }
                } 
                if (SessionPool.GetClientState(GameDatas.sGameState) == (int)(GameState.Busy) && isFlash)
                {
                    // Dispatches message 1003 with zero delay, and only while the client state
                    // equals GameState.Busy.
                    MessageDispatcher.Instance().DispatchMessage(0.0f, entityType.ID(), 1003, 0, entityType, 0, null);
                } 
            } 
            // The package is handed to SessionPool before it is queued, so sendQueue only gets
            // packages that SendData was called for.
            SessionPool.SendData(package.state, package.dataObj, package.wMainCmdID, package.wSubCmdID, package.wDataSize);
            entityType.sendQueue.Enqueue(package);  
            // Returning true marks telegram 2000 as handled, so the base state never sees it.
            return true;
        }
        return base.OnMessage(entityType, telegram);
    } 
}
