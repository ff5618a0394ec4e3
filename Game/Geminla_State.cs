/*
 * Keeps the local copy of an item's socket levels in step with the server's replies to socket
 * upgrade requests, and drives the screen through its steps. Geminla_Global reads each reply
 * telegram. On success it raises the chosen socket of the selected item in the shared
 * GameDatas.tServerUserData cache, refreshes the views, shows the cost and resets HoleIndex. On
 * failure it shows a dialogue and releases the screen lock. Geminla_Field runs one scan and then
 * moves to Geminla_Idle, and Geminla_Send sends a request only in the want-login client state.
 * Each state is one lazily created shared instance, so per-screen data lives on the Geminla entity
 * and in GameDatas.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Global state for the Geminla machine: its OnMessage sees every reply telegram, whatever the
/// current step state is.
/// </summary>
public class Geminla_Global : State<Geminla>
{
    /// <summary>
    /// The single shared instance. It holds no per-entity data, so one object can serve every
    /// Geminla entity.
    /// </summary>
    private static Geminla_Global m_instance;
    public Geminla_Global()
    {
    }

    /// <summary>
    /// Creates the instance on first call and returns the same object afterwards, so ChangeState
    /// comparisons and repeated calls refer to one state.
    /// </summary>
    public static Geminla_Global Instance()
    {
        if (m_instance == null)
            m_instance = new Geminla_Global();
        return m_instance;
    }

    public override void Enter(Geminla entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Geminla entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Geminla entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true when a reply code is handled here. Codes 104 with an unhandled error ID, 106
    /// and any unknown code go on to the base handler at the end.
    /// </summary>
    public override bool OnMessage(Geminla entityType, Telegram telegram)
    {

        Debug.Log(" telegram.Msg " + telegram.Msg);
        // Reply 107 is a success paid in gold. The socket is raised just as in reply 100, but the
        // charge shown and passed to the user view comes from CleanCd.getNum(15), not from the
        // level-based formula.
        if (telegram.Msg == 107)
        {
            // Sets isGeminla before the views refresh, so the item view calls below run with the
            // entity marked as having just inlaid.
            entityType.isGeminla = true;
            entityType.initBackNaviGationArray();
            int upgradeMoney = 0;
            int level = 0;
            // HoleIndex is zero-based, and adding one maps it onto cases 1 to 10, one per socket
            // field. An index outside 0 to 9 matches no case, so no socket changes and level stays
            // 0.
            switch (entityType.HoleIndex + 1)
            {
                case 1:
                    // Increments the cached level first and then reads it back, so level holds the
                    // new value, for example 2 becomes 3.
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1;
                    break;
                case 2:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2;
                    break;
                case 3:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3;
                    break;
                case 4:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4;
                    break;
                case 5:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5;
                    break;
                case 6:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6;
                    break;
                case 7:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7;
                    break;
                case 8:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8;
                    break;
                case 9:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9;
                    break;
                case 10:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10;
                    break;

            }
            // Refreshes the item view after the socket change and before HoleIndex is cleared, so
            // the view reads the updated cache entry.
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 50 });
            // Clears the socket choice so that the next request starts again from the first
            // socket.
            entityType.HoleIndex = 0;
            // Computed here but not used afterwards in this branch. The gold amount below comes
            // from CleanCd.getNum(15).
            upgradeMoney = (entityType.Level) * (level) * 20;
            // Both the user view and the dialogue read CleanCd.getNum(15), so the number charged
            // and the number shown agree.
            entityType.UpdataViewUser(new int[] { 2, 1, CleanCd.getNum(15) });
            entityType.dialogue(100, "镶嵌成功,消耗" + CleanCd.getNum(15) + "金币!");
            Debug.Log(" 镶嵌成功 ");
            // A second item view update, with code 75, follows the dialogue, so the screen
            // refreshes again after the message is shown.
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 75 });
            return true;
        }

        // Reply 100 is a success paid in silver, with a charge derived from the new socket level.
        if (telegram.Msg == 100)
        {
            entityType.isGeminla = true;
            entityType.initBackNaviGationArray();
            int upgradeMoney = 0;
            int level = 0;
            switch (entityType.HoleIndex + 1)
            {
                case 1:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1;
                    break;
                case 2:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2;
                    break;
                case 3:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3;
                    break;
                case 4:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4;
                    break;
                case 5:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5;
                    break;
                case 6:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6;
                    break;
                case 7:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7;
                    break;
                case 8:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8;
                    break;
                case 9:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9;
                    break;
                case 10:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10;
                    break;

            }
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 50 });
            entityType.HoleIndex = 0;

            // The cost is entity Level times the new socket level times 20. For example, Level 3
            // with a socket raised from 2 to 3 gives 3 × 3 × 20 = 180 silver. If HoleIndex is out
            // of range, level stays 0 and the cost is 0.
            upgradeMoney = (entityType.Level) * (level) * 20;
            // Passes the same upgradeMoney to the user view that the dialogue shows, so the
            // deducted silver and the message agree.
            entityType.UpdataViewUser(new int[] { 5, 1, upgradeMoney });

            entityType.dialogue(100, "镶嵌成功,消耗" + upgradeMoney + "银币!");
            Debug.Log(" 镶嵌成功 ");
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.VIEW_AND_DO, new int[] { 75 });
            return true;
        }
        // Reply 101: the item has no free socket. Nothing in the cache changes, and only the
        // choice and the lock are reset.
        if (telegram.Msg == 101)
        {
            entityType.initBackNaviGationArray();
            entityType.dialogue(100, "镶嵌失败,当前装备没有可用插槽!");
            entityType.HoleIndex = 0;
            // Releases the screen lock so that the user can act again. The success branches above
            // do not call this.
            entityType.closeScreenLock();
            Debug.Log(" 镶嵌失败-装备无插槽");
            return true;
        }

        // Reply 102: not enough silver. The socket is untouched, HoleIndex is reset and the lock
        // is released.
        if (telegram.Msg == 102)
        {
            entityType.initBackNaviGationArray();
            entityType.HoleIndex = 0;
            entityType.dialogue(100, "银币不足,镶嵌失败!");
            entityType.closeScreenLock();
            Debug.Log("镶嵌失败-升级银币不足");
            return true;
        }
        // Reply 103 is a failed attempt that still costs silver. The cost uses the level the
        // attempt aimed at, the same as in reply 100, but the socket keeps its level. HoleIndex is
        // not reset here, so a guaranteed upgrade (107) raises the same socket.
        if (telegram.Msg == 103)
        {
            int upgradeMoney = 0;
            int level = 0;
            // kept is read before the switch below changes the entry, and it is written back at
            // the assignment after the cost is computed.
            CMD_GR_ItemInf kept = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos];
            switch (entityType.HoleIndex + 1)
            {
                case 1:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock1;
                    break;
                case 2:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock2;
                    break;
                case 3:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock3;
                    break;
                case 4:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock4;
                    break;
                case 5:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock5;
                    break;
                case 6:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock6;
                    break;
                case 7:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock7;
                    break;
                case 8:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock8;
                    break;
                case 9:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock9;
                    break;
                case 10:
                    GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10++;
                    level = GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos].byteSock10;
                    break;

            }
            // The same formula as reply 100, Level × level × 20, where level is the raised value
            // read inside the switch. This runs before the entry is put back, so the cost matches
            // the level the attempt aimed at.
            upgradeMoney = (entityType.Level) * (level) * 20;
            GameDatas.tServerUserData.c_gr_iteminf[entityType._itemSave._slelect_itemPos] = kept;
            entityType.UpdataViewUser(new int[] { 5, 1, upgradeMoney });

            entityType.dialogue(100, "运气好差哦,失败了,再试一次吧!,消耗" + upgradeMoney + "银币!");
            // Unlike the other branches, this one also switches to Geminla_Field, whose Execute
            // runs fildGemilin once and then moves on to Geminla_Idle.
            entityType.initBackNaviGationArray();
            entityType.GetFSM().ChangeState(Geminla_Field.Instance());
            entityType.closeScreenLock();
            Debug.Log("镶嵌失败-点子不正");
            return true;
        }
        // Reply 104 carries a CMD_GR_InlayError body. Only error IDs 8 and 9 are handled. Any
        // other ID releases the screen lock and falls through the later checks to the base
        // handler.
        if (telegram.Msg == 104)
        {
            entityType.initBackNaviGationArray();
            entityType.HoleIndex = 0;
            // The telegram payload must be a SystemPackage. The cast throws if another type was
            // attached.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            // Converts the raw bytes in dataObj into the error struct so that dwErrorID can be
            // checked.
            CMD_GR_InlayError data =
                (CMD_GR_InlayError)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_InlayError));
            // Error 9 only writes a log line and releases the lock. No dialogue is shown to the
            // user.
            if (data.dwErrorID == 9)
            {
                Debug.Log("9-MP时数据库查询异常");
                entityType.closeScreenLock();
                return true;
            }
            // Error 8 tells the user that the socket cannot exceed the shop level.
            if (data.dwErrorID == 8)
            {
                entityType.dialogue(100, "镶嵌失败,不能超过商店等级,请升级商店!");
                entityType.closeScreenLock();
                return true;
            }
            entityType.closeScreenLock();
        }
        // Reply 105: the inlay cooldown is full. The dialogue sends the user to the cooldown
        // screen, and no socket or HoleIndex changes are made.
        if (telegram.Msg == 105)
        {

            entityType.dialogue(100, "镶嵌CD时间已满,请前往CD界面清除镶嵌CD!");
            Debug.Log("CD 不足");
            entityType.closeScreenLock();
            return true;
        }
        // Reply 106: not enough gold. The dialogue is shown and the lock released, but there is no
        // return here, so the telegram also reaches base.OnMessage.
        if (telegram.Msg == 106)
        {

            entityType.dialogue(100, "金币不足");
            entityType.closeScreenLock();

        }
        // Reached by unhandled codes and by the fall-through cases above. The base class decides
        // the final return value.
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// Step state that scans once on the first Execute after entry and then hands control to
/// Geminla_Idle.
/// </summary>
public class Geminla_Field : State<Geminla>
{
    private static Geminla_Field m_instance;
    public Geminla_Field()
    {
    }

    public static Geminla_Field Instance()
    {
        if (m_instance == null)
            m_instance = new Geminla_Field();
        return m_instance;
    }

    public override void Enter(Geminla entityType)
    {

        base.Enter(entityType);
    }

    /// <summary>
    /// fildGemilin runs before the state change, so the scan happens exactly once per entry into
    /// this state. base.Execute still runs afterwards on this object.
    /// </summary>
    public override void Execute(Geminla entityType)
    {
        entityType.fildGemilin();
        // Moving to Idle straight away keeps later updates from repeating the scan. Reply 103
        // re-enters this state to trigger a new scan.
        entityType.GetFSM().ChangeState(Geminla_Idle.Instance());
        base.Execute(entityType);
    }

    public override void Exit(Geminla entityType)
    {


        base.Exit(entityType);


    }

    public override bool OnMessage(Geminla entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// Step state whose entry issues a server request when the client is in the want-login state.
/// </summary>
public class Geminla_Send : State<Geminla>
{
    private static Geminla_Send m_instance;
    public Geminla_Send()
    {
    }

    public static Geminla_Send Instance()
    {
        if (m_instance == null)
            m_instance = new Geminla_Send();
        return m_instance;
    }

    /// <summary>
    /// In any other client state, nothing is sent and the machine stays in this state, because
    /// Execute has no logic of its own.
    /// </summary>
    public override void Enter(Geminla entityType)
    {
        // The check reads GameDatas.sGameState through SessionPool, so the request depends on the
        // global session state and not on this entity.
        if (SessionPool.GetClientState(GameDatas.sGameState) == SessionPool.ClientAccountState.ACCOUNT_WANT_LOGIN)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(ACCOUNT_STATE.REQUEST_REGISTER_ON_MESSAGE);
            // Moves to Idle right after sending, so a second entry is needed to send again.
            // base.Enter below still runs for this state.
            entityType.GetFSM().ChangeState(Geminla_Idle.Instance());
        }

        base.Enter(entityType);
    }

    public override void Execute(Geminla entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Geminla entityType)
    {

        base.Exit(entityType);
    }

    public override bool OnMessage(Geminla entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// Resting state. Every method defers to the base class, so while idle only the global state's
/// OnMessage handles server replies.
/// </summary>
public class Geminla_Idle : State<Geminla>
{
    private static Geminla_Idle m_instance;
    public Geminla_Idle()
    {
    }

    public static Geminla_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new Geminla_Idle();
        return m_instance;
    }

    public override void Enter(Geminla entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Geminla entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Geminla entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Adds no codes of its own, so reply handling is left to Geminla_Global and the base class.
    /// </summary>
    public override bool OnMessage(Geminla entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
