/*
 * Handles the popup for buying one more building queue and sends the purchase request. A state
 * machine is built in Start, ticked each frame and handed every incoming message. AppendDelegate
 * looks up the next queue's gold cost in the local SQLite table and compares it with the player's
 * gold. It stores the result in the confirm button's Data and opens the popup. AppendSockDelegate
 * reads that Data back, then either closes the popup or sends sub-command 1 to the server.
 */
using Mono.Data.Sqlite;
using System.Collections.Generic;
using UnityEngine;

public class AppendBuildSock : BaseGameEntity
{
    public UIButton _ShowDiaEnterButton;
    public SpriteText _ShowDiaText;
    public int cleanType;
    public BuildingCd _buildcd;

    private StateMachine<AppendBuildSock> m_pStateMachine;
    // Use this for initialization
    void Start()
    {
        // The global and idle states are set before the entity registers itself, so any message
        // routed to it afterwards reaches a configured machine.
        m_pStateMachine = new StateMachine<AppendBuildSock>(this);

        // This ID is reused as wMainCmdID when CmdToServer builds a packet.
        SetID((int)GAME_PACKAGE.GAME_PACKET_APPNEDQUEUE);

        m_pStateMachine.SetGlobalStateState(AppendBuildSock_Global.Instance());
        m_pStateMachine.SetCurrentState(AppendBuildSock_Idle.Instance());
        
        //注册实体
        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    #region
    public void AppendDelegate(IUIObject obj)
    {
        // The confirm button's handler is rebound every time the popup is opened.
        _ShowDiaEnterButton.SetValueChangedDelegate(AppendSockDelegate);
        int UserGlod = (int)GameDatas.tServerUserData.c_gr_l.dwGolds;
        int UpAppendMoney = 0;
        // The price is taken for the next queue level: with cbBuildQueue 2, the row with Num 3 is
        // read.
        int BuildLVAppend = _buildcd._cmd_gr_info.cbBuildQueue + 1;
        string sql = "SELECT Golds FROM DT_BldInf WHERE Num = " + BuildLVAppend +"";
        SqliteDataReader cDataReader = ClientSqllite.db.ExecuteQuery(sql);
        // If several rows match, the last one wins. If none match, the cost stays 0 and the
        // purchase branch is taken.
        while (cDataReader.Read())
        {
            UpAppendMoney = cDataReader.GetInt32(cDataReader.GetOrdinal("Golds"));
        }
        if (UserGlod < UpAppendMoney)
        {
            UpdataeGameAudio(MUSIC.MUSIC_BUILD_UPGRADE_1);
            // Data carries the outcome to AppendSockDelegate: -1 means not enough gold, and 0
            // means a purchase can be made.
            _ShowDiaEnterButton.Data = -1;
            _ShowDiaText.Text = "[#9a5624]金币不足是否充值";
        }
        else
        {
            UpdataeGameAudio(MUSIC.MUSIC_ALL_CLOSE_ENTER);
            _ShowDiaEnterButton.Data = 0;
            _ShowDiaText.Text = "[#9a5624]是否花费" + UpAppendMoney + "金币增加建筑队列";
        }
        initNavigationArray();
    }
    public void AppendSockDelegate(IUIObject obj)
    {
        UIButton btn = (UIButton)obj;
        // The cast expects Data to hold a boxed int set by AppendDelegate.
        cleanType = (int)btn.Data;
        if (cleanType == -1)
        {
            UpdataeGameAudio(MUSIC.MUSIC_BUILD_UPGRADE_1);
            initBackNaviGationArray();
        }
        else
        {
            UpdataeGameAudio(MUSIC.MUSIC_ALL_CLOSE_ENTER);
            CmdToServer(1);
        }
    }
	/// <summary>
    /// 获得有限状态机的指针
	/// </summary>
	/// <returns></returns>
    public StateMachine<AppendBuildSock> GetFSM()
    {
        return m_pStateMachine;
    }
    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="telegram"></param>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
    public void initNavigationArray()
    {
        BringInPkg = new int[] {
         (int)GAME_PACKAGE.GAME_MANAGE_PACKAGE_NONE
        };


        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_POPUP, _BringIn);

    }
    public void initBackNaviGationArray()
    {
        DissMissPkg = new int[] {
         (int)GAME_PACKAGE.GAME_MANAGE_PACKAGE_NONE
        };


        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_POPDISMISS, _DissMiss);

    }
    #endregion

    #region
    public void CmdToServer(int m_wSubCode)
    {
        SystemPackage pTmpData;
        // The request carries no body, so wDataSize is 0.
        byte[] cbSendBuffer = new byte[] { };
        pTmpData = new SystemPackage();
        pTmpData.state = GameDatas.sGameState;
        pTmpData.wMainCmdID = (ushort)ID();
        pTmpData.wSubCmdID = (ushort)m_wSubCode;
        pTmpData.wDataSize = (ushort)cbSendBuffer.Length;
        pTmpData.dataObj = cbSendBuffer;
        // The packet is handed to the socket package entity as a DISPATCH_NETMESSAGE, with this
        // entity as sender.
        MessageDispatcher.Instance().DispatchMessage((int)SEND_MSG_TYPE.TIME_SHIP04, ID(),
            (int)GAME_PACKAGE.GAME_MANAGE_SOCK,
            (int)NETWORK_MESSAGE.DISPATCH_NETMESSAGE,
            this,
            pTmpData,
            null);
    }
    #endregion
}
