/*
 * Implements the states of the gift-money claim state machine for a Gift entity. Gift_StateOpen
 * opens the view and drops straight to Gift_Idle. Gift_Send sends the claim request only while the
 * client session is connecting, then waits in Gift_Idle. Gift_Global.OnMessage handles the server
 * reply: on success it reads the next reward level from the local SQLite table, advances
 * GiftCount, shows the reward, hides view package 27, switches to Gift_StateClose and releases the
 * screen lock. Every state is a lazily created shared instance holding no fields besides it, so
 * all per-claim data lives on the Gift entity.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// __________礼金系统的大量领取相关的状态
/// </summary>

/// ___________________________________________全局状态_______________________________________________________
//_____________________________________________全局状态_______________________________________________________

public class Gift_Global : State<Gift>
{
    private static Gift_Global m_instance;
    public Gift_Global()
    {

    }
    /// <summary>
    /// Returns the one shared instance, building it on the first call; later calls get the same
    /// object.
    /// </summary>
    public static Gift_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Gift_Global();
        }
        return m_instance;
    }
    public override void Enter(Gift entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Gift entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(Gift entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Handles the three claim replies, and each one returns true to mark the message as handled.
    /// Any other message goes to the base handler at the end.
    /// </summary>
    public override bool OnMessage(Gift entityType, Telegram telegram)
    {
        /// *_*初次申请 领取礼金 状态机接受成功消息
        if (telegram.Msg == TelMessageType.Tel_Gift_Apply_Success)
        {
            // The reward row is keyed by the level about to be claimed. For example, with
            // GiftCount 2 the query asks for Level '3', and GiftCount is raised to 3 only
            // afterwards.
            SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_GftInf WHERE Level = '" + (entityType.GiftCount + 1) + "'");
            Int32 rType = 0;  /// 领取的礼金类型
            Int32 rCount = 0;  /// 领取的礼金数量
            // If no row matches, rType and rCount stay 0, so case 0 runs and grants 0 silver. If
            // several rows match, the last row read wins.
            while (dr.Read())
            {
                rType = dr.GetInt32(dr.GetOrdinal("ResourceType"));
                rCount = dr.GetInt32(dr.GetOrdinal("ResourceCount"));
            }
            // The counter advances even when the reward type has no case below. The new count is
            // copied into the shared server user data as a byte.
            entityType.GiftCount++;
            GameDatas.tServerUserData.c_gr_l.cbTokenCount = (Byte)entityType.GiftCount;
            // Maps the reward type to a message and a view update of the form {view index, 0,
            // amount}. For example, rType 7 with rCount 50 shows the gold text with 50 and sends
            // {2, 0, 50}. Types outside 0 to 7 show nothing and update no view.
            switch (rType)
            {
                case 0:  /// 银币
                    entityType.dialogue(100, "获得银币" + rCount);
                    entityType.UpdataViewUser(new int[] { 5, 0, rCount }); // index = 5 银币
                    break;
                case 1: /// 粮草
                    entityType.dialogue(100, "领取成功,获得" + rCount + "粮草!");
                    entityType.UpdataViewUser(new int[] { 1, 0, rCount }); // index = 1 粮草
                    break;
                case 2: /// 魔法
                    entityType.dialogue(100, "获得魔法" + rCount);
                    entityType.UpdataViewUser(new int[] { 4, 0, rCount }); // index = 4 魔法
                    break;
                case 3: /// 能量
                    entityType.dialogue(100, "领取成功,获得" + rCount + "能量!");
                    entityType.UpdataViewUser(new int[] { 0, 0, rCount }); // index = 0 能量
                    break;
                case 4: /// 精力
                    entityType.dialogue(100, "领取成功,获得" + rCount + "精力!");
                    entityType.UpdataViewUser(new int[] { 6, 0, rCount }); // index = 6 精力
                    break;
                case 5: /// 荣誉
                    entityType.dialogue(100, "领取成功,获得" + rCount + "荣誉!");
                    entityType.UpdataViewUser(new int[] { 3, 0, rCount }); // index = 3 荣誉
                    break;
                case 6: /// 经验
                    entityType.dialogue(100, "获得经验" + rCount);
                    entityType.UpdataViewUser(new int[] { 8, 0, rCount }); // index = 8 经验
                    break;
                case 7: /// 金币
                    entityType.dialogue(100, "领取成功,获得" + rCount + "金币!");
                    entityType.UpdataViewUser(new int[] { 2, 0, rCount }); // index = 2 金币
                    break;
                
            }

            // All three reply branches hide package 27 the same way: a fresh dictionary under key
            // 0 holds the package ids, and it is stored on the entity before it is passed to
            // navigation.
            entityType.DissMissPkg = new int[] { 27 };
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.MSG_NAVIGATION_ASSEMBLE_PACKET_HIDE_VIEW, entityType._DissMiss);
            // Only the success path moves to Gift_StateClose, which closes the gift view on its
            // next Execute. Failure and error replies leave the current state unchanged.
            entityType.GetFSM().ChangeState(Gift_StateClose.Instance());
            entityType.closeScreenLock();
            return true;
        }
        /// *_*初次申请 领取礼金 状态机接受失败消息
        if (telegram.Msg == TelMessageType.Tel_Gift_Apply_Fail)
        {
            // A failed claim leaves GiftCount and the user data untouched and does no database
            // lookup, so the next attempt asks for the same level.
            entityType.dialogue(100, "领取失败,请重新领取.");
            entityType.DissMissPkg = new int[] { 27 };
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.MSG_NAVIGATION_ASSEMBLE_PACKET_HIDE_VIEW, entityType._DissMiss);
            entityType.closeScreenLock();
            Debug.Log("礼金申请失败");
            return true;
        }
        /// *_*初次申请 领取礼金 状态机接受错误消息
        if (telegram.Msg == TelMessageType.Tel_Gift_Apply_Error)
        {
            // The error payload is the telegram's object cast to SystemPackage, whose bytes are
            // read as CMD_GR_GiftError. Only dwErrorID is logged, and the player sees the same
            // text for every error ID.
            SystemPackage systemPackage = (SystemPackage)telegram._BehaObj;
            CMD_GR_GiftError cmdGiftError = (CMD_GR_GiftError)GameTools.BytesToStruct(systemPackage.dataObj, typeof(CMD_GR_GiftError));
            Debug.Log("礼金错误 " + cmdGiftError.dwErrorID + " 数据库查询异常");
            entityType.dialogue(100, "数据库查询异常");
            entityType.DissMissPkg = new int[] { 27 };
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.MSG_NAVIGATION_ASSEMBLE_PACKET_HIDE_VIEW, entityType._DissMiss);
            entityType.closeScreenLock();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// ____________________________________________打开视图 与 关闭视图______________________________________________
//_____________________________________________打开视图 与 关闭视图______________________________________________



public class Gift_StateOpen : State<Gift>
{
    private static Gift_StateOpen m_instance;
    public Gift_StateOpen()
    {

    }
    public static Gift_StateOpen Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Gift_StateOpen();
        }
        return m_instance;
    }
    /// <summary>
    /// Opens the view, then requests the move to Gift_Idle while still inside Enter. base.Enter
    /// runs after that change has been requested.
    /// </summary>
    public override void Enter(Gift entityType)
    {
        /// *_*发送状态变化请求，打开视图

        entityType.OpenGiftState(true);
        entityType.GetFSM().ChangeState(Gift_Idle.Instance());
        base.Enter(entityType);
    }
    public override void Execute(Gift entityType)
    {

        base.Execute(entityType);
    }
    public override void Exit(Gift entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Gift entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
public class Gift_StateClose : State<Gift>
{
    private static Gift_StateClose m_instance;
    public Gift_StateClose()
    {

    }
    public static Gift_StateClose Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Gift_StateClose();
        }
        return m_instance;
    }
    public override void Enter(Gift entityType)
    {
        base.Enter(entityType);
    }
    /// <summary>
    /// Closing is done in Execute rather than Enter, so the view closes on the first update after
    /// the success reply switches here. The state then returns to Gift_Idle.
    /// </summary>
    public override void Execute(Gift entityType)
    {
        /// *_*发送状态变化请求，关闭视图
        entityType.OpenGiftState(false);
        entityType.GetFSM().ChangeState(Gift_Idle.Instance());
        base.Execute(entityType);
    }
    public override void Exit(Gift entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Gift entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}


/// ____________________________________________发送消息 待机______________________________________________
//_____________________________________________发送消息 待机______________________________________________

public class Gift_Send : State<Gift>/// Gift_Send 发送消息状态
{
    private static Gift_Send m_instance;
    public Gift_Send()
    {

    }
    public static Gift_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Gift_Send();
        }
        return m_instance;
    }
    public override void Enter(Gift entityType)
    {
        // The request is sent and the state moves to idle only while the session is in the
        // start-connect state. Otherwise the FSM stays in Gift_Send with nothing sent, and Execute
        // does not retry.
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)GameState.GameState_StartConnect)/// 如果是连接状态
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // Code 1 is the claim request. The reply arrives as a telegram handled by
            // Gift_Global.OnMessage.
            entityType.CmdToServer(1);/// 申请 领取礼金
            entityType.GetFSM().ChangeState(Gift_Idle.Instance());
        }
        base.Enter(entityType);
    }
    public override void Execute(Gift entityType)
    {


        base.Execute(entityType);
    }
    public override void Exit(Gift entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Gift entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// The state that waits for the server reply. All its hooks defer to the base state, so the global
/// state does the message handling.
/// </summary>
public class Gift_Idle : State<Gift>/// Idle 待机状态
{
    private static Gift_Idle m_instance;
    public Gift_Idle()
    {

    }
    public static Gift_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Gift_Idle();
        }
        return m_instance;
    }
    public override void Enter(Gift entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(Gift entityType)
    {


        base.Execute(entityType);
    }
    public override void Exit(Gift entityType)
    {


        base.Exit(entityType);
    }

    public override bool OnMessage(Gift entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
