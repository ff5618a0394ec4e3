/*
 * Three shared states drive a ServerListModel through building its server list.
 * ServerList_GlobalState receives one telegram 101 per server, deserializes a tagGameServer from
 * the SystemPackage bytes and appends it to tagsServerList. Telegram 102 marks the end: it
 * switches the FSM to ServerList_Create and closes the logon session. ServerList_Create then calls
 * createItem on every Execute while it stays current, and ServerList_Idle only forwards to the
 * base State.
 */
using UnityEngine;

public class ServerList_GlobalState : State<ServerListModel>
{
    private static ServerList_GlobalState m_instance;
    public ServerList_GlobalState()
    {

    }
    /// <summary>
    /// Lazily created single instance; every ServerListModel shares it, so it holds no per-entity
    /// data.
    /// </summary>
    public static ServerList_GlobalState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ServerList_GlobalState();
        }
        return m_instance;
    }

    public override void Enter(ServerListModel entityType)
    {
        base.Enter(entityType);


    }

    public override void Execute(ServerListModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ServerListModel entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(ServerListModel entityType, Telegram telegram)
    {
        //获取服务器列表触发
        if (telegram.Msg == 101)
        {
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;

            tagGameServer info = (tagGameServer)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(tagGameServer));
            ClientDeBug.gDebug("读取服务器列表选项信息 : " + info.wServerID, this);
            // Entries are appended in arrival order with no duplicate check, so a server sent
            // twice appears twice in tagsServerList.
            entityType.tagsServerList.Add(info);

            return true;
        }

        //结束
        if (telegram.Msg == 102)
        {
            // The FSM is switched first, so the next Execute builds items from the entries
            // gathered by the 101 telegrams; the logon session held in LoginModel.sLogonState is
            // then closed through SessionPool.
            entityType.GetFSM().ChangeState(ServerList_Create.Instance());

            SessionPool.CloseClientState(LoginModel.sLogonState);

            ClientDeBug.gDebug("构建服务器列表完成 ", this);
            return true;
        }



        return base.OnMessage(entityType, telegram);
    }


}

public class ServerList_Create : State<ServerListModel>
{
    private static ServerList_Create m_instance;
    public ServerList_Create()
    {

    }
    public static ServerList_Create Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ServerList_Create();
        }
        return m_instance;
    }

    public override void Enter(ServerListModel entityType)
    {
        base.Enter(entityType);


    }

    public override void Execute(ServerListModel entityType)
    {
        // No state change follows, so createItem runs again on each Execute while this state is
        // current, always before base.Execute.
        entityType.createItem();
        
        base.Execute(entityType);
    }

    public override void Exit(ServerListModel entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(ServerListModel entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}



/// <summary>
/// Pass-through state: every override here only calls the base implementation.
/// </summary>
public class ServerList_Idle : State<ServerListModel>
{
    private static ServerList_Idle m_instance;
    public ServerList_Idle()
    {

    }
    public static ServerList_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ServerList_Idle();
        }
        return m_instance;
    }

    public override void Enter(ServerListModel entityType)
    {
        base.Enter(entityType);


    }

    public override void Execute(ServerListModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ServerListModel entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(ServerListModel entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
