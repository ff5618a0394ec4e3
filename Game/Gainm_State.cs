/*
 * Three singleton states drive a Gainm entity's state machine. Send issues the request and Idle
 * only passes its calls to the base state. The global state decodes the server's replies into
 * dialogs. Send.Enter sends only in the ACCOUNT_WANT_LOGIN client state, and then switches
 * straight to Idle. Each of the four reply numbers handled here ends with closeScreenLock, so the
 * screen does not stay locked after any of them.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;
/// <summary>
/// Global state: message numbers 100 to 103 are consumed here, and any other number falls through
/// to the base OnMessage.
/// </summary>
public class Gainm_Global : State<Gainm>
{
    private static Gainm_Global m_instance;
    public Gainm_Global()
    {
    }

    /// <summary>
    /// Lazy singleton shared by every Gainm entity; its methods only touch the entity passed in, so
    /// one instance serves all of them.
    /// </summary>
    public static Gainm_Global Instance()
    {
        if (m_instance == null)
            m_instance = new Gainm_Global();
        return m_instance;
    }

    public override void Enter(Gainm entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Gainm entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Gainm entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Gainm entityType, Telegram telegram)
    {
        if (telegram.Msg == 102)
        {
            entityType.dialogue(100, "今日剩余领取次数已用完!");
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == 100)
        {
            // The success reply itself is not read: the amount comes from the local DT_Altinf row
            // for the player's current altar level.
            int level = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel;
            SqliteDataReader dataReader = ClientSqllite.db.ExecuteQuery("SELECT ImmediatelyMagic FROM DT_Altinf WHERE Level = '" + level + "'");

            int magic = 0;
            // If several rows match, the last one wins; if none match, magic stays 0 and both the
            // view update and the dialog show 0.
            while (dataReader.Read())
            {
                magic = dataReader.GetInt32(dataReader.GetOrdinal("ImmediatelyMagic"));
            }

            entityType.UpdataViewUser(new int[] { 4, 0, magic });
            entityType.dialogue(100, "领取成功,获得" + magic + "魔法!");
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == 101)
        {
            // _BehaObj holds the SystemPackage; BytesToStruct zero-fills a short payload, so a
            // missing time field reads as 0 seconds.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            CMD_GR_GainmTime time =
                (CMD_GR_GainmTime)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_GainmTime));

            entityType.dialogue(100, "下次领取奖励倒计时 [#ff0000]" + TimeTest.SecondsTime((int)time.dwTime));
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == 103)
        {

            SystemPackage package = (SystemPackage)telegram._BehaObj;
            CMD_GR_GainmError code =
            (CMD_GR_GainmError)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_GainmError));

            // Codes 9 and 1 differ only in their log line, and any other code logs a position
            // error. None of the three shows a dialog; each just unlocks the screen.
            if (code.dwErrorID == 9)
            {
                Debug.Log("9-数据库查询异常");
                entityType.closeScreenLock();
                return true;
            }


            if (code.dwErrorID == 1)
            {
                Debug.Log("1-粮食数目不能被整出, 非法");
                entityType.closeScreenLock();
                return true;
            }
            Debug.Log("位置异常");
            entityType.closeScreenLock();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
public class Gainm_Send : State<Gainm>
{
    private static Gainm_Send m_instance;
    public Gainm_Send()
    {
    }

    public static Gainm_Send Instance()
    {
        if (m_instance == null)
            m_instance = new Gainm_Send();
        return m_instance;
    }

    public override void Enter(Gainm entityType)
    {
        // Outside this client state nothing is sent, and the machine stays in Send.
        if (SessionPool.GetClientState(GameDatas.sGameState) == SessionPool.ClientAccountState.ACCOUNT_WANT_LOGIN)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            entityType.CmdToServer(ACCOUNT_STATE.REQUEST_REGISTER_ON_MESSAGE);
            // The switch to Idle happens inside Enter, and Send's base.Enter still runs after it
            // returns.
            entityType.GetFSM().ChangeState(Gainm_Idle.Instance());
        }

        base.Enter(entityType);
    }

    public override void Execute(Gainm entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Gainm entityType)
    {

        base.Exit(entityType);
    }

    public override bool OnMessage(Gainm entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
public class Gainm_Idle : State<Gainm>
{
    private static Gainm_Idle m_instance;
    public Gainm_Idle()
    {
    }

    public static Gainm_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new Gainm_Idle();
        return m_instance;
    }

    public override void Enter(Gainm entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Gainm entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(Gainm entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Gainm entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
