/*
 * Syncs local SQLite tables with server data one table at a time, then moves on to the next scene.
 * commandCode holds table codes and queue holds rows. Each pass of updataData can commit the rows
 * gathered for the table last requested. When nothing is outstanding it dequeues the next code,
 * clears that table and asks the server for it; when everything is empty it switches the state
 * machine to Updata_DataBase_ToCity. The static flags BeginUpdate and IsSendToServer gate these
 * steps, and tocity picks the next scene from the player's occupation.
 */
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
using System;

public class UpdateDataBase : BaseGameEntity
{
    //是否检查核心版本
    public static bool IsCheckCoreVersion;
    //数据包文件总数
    public static int DataBseMaxCount;
    //当前数据包的未使用量
    public static int DataBaseCurrentCount;
    //拆分数据包文件数
    public static int UpdateMaxCount;
    //剩余拆分数据包
    public static int UpdateCurrCount;
    //酒馆是否刷新状态
    public bool IsLoadingCity;

    /// <summary>
    /// 当前发送包
    /// </summary>
    public int pSubCode;

    /// <summary>
    /// 放数据的序列
    /// </summary>
    public Queue commandCode;

    /// <summary>
    /// 按状态机去执行
    /// </summary>
    public SoState sState;

    private StateMachine<UpdateDataBase> m_pStateMachine;

    //更新队列
    public Queue queue;
    //数据库名字
    public string dbName;
    public static bool BeginUpdate;
    /// <summary>
    /// true 已发送请求 false 未发送请求
    /// </summary>
    public static bool IsSendToServer;
    /// <summary>
    /// ccd holds the table command sent last; the commit step reads its wSubCode and ServerVer, so
    /// a commit has to follow a send.
    /// </summary>
    private cmdCodeData ccd;
    static public bool IsBeginCheck = false;
    /// <summary>
    /// The database is opened in Awake, before Start and before any update pass uses
    /// ClientSqllite.db.
    /// </summary>
    void Awake()
    {
        //打开数据库
        ClientSqllite.OpenDb(dbName);
    }
    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads, so Start resets every flag before a
        // new sync begins.
        IsCheckCoreVersion = false;
        IsBeginCheck = false;
        // 上次同步中途断线时留下的标记也清掉
        BeginUpdate = false;
        IsSendToServer = false;
        queue = new Queue();
        IsLoadingCity = false;
        Resources.UnloadUnusedAssets();
        commandCode = new Queue();
        sState = new SoState();
        SetID(13);

        m_pStateMachine = new StateMachine<UpdateDataBase>( this );
        m_pStateMachine.SetGlobalStateState( Updata_DataBase_Global.Instance() );
        m_pStateMachine.SetCurrentState(Updata_DataBase_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<UpdateDataBase> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void Send(int pSubCode)
    {
        // The table code travels as the payload of sub command 2, through the two-argument
        // CmdToServer.
        CmdToServer(2, pSubCode);

            Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&(int) SUB_GR_DATABASE.SUB_GR_DATABASE_DATA" + pSubCode);
    }

    /// <summary>
    /// 发送给服务器
    /// </summary>
    /// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        // An empty payload gives wDataSize 0, and the main command id is this entity's own ID.
        byte[] data = new byte[] { };

        SystemPackage sp = new SystemPackage();

        sp.state = GameDatas.sGameState;
        sp.wMainCmdID = (ushort)(ID());
        sp.wSubCmdID = (ushort)(m_wSubCode);
        sp.wDataSize = (ushort)data.Length;
        sp.dataObj = data;
        // Both overloads hand the finished package to the dispatcher instead of sending it
        // themselves.
        MessageDispatcher.Instance().DispatchMessage(
               0,
               ID(),
               1001,
               2000,
               this,
               sp,
               null
        );
    }

    /// <summary>
    /// 发送带参数的包到服务器
    /// </summary>
    /// <param name="m_wSubCode"></param>
    /// <param name="data"></param>
    public void CmdToServer(int m_wSubCode , int data)
    {
        CMD_GR_Data cg = new CMD_GR_Data();
        cg.dwID = (uint )data;

        // The CMD_GR_Data struct, which holds only the id here, is turned into the payload bytes.
        byte[] bdata = GameTools.StructToBytes(cg);

        SystemPackage sp = new SystemPackage();

        sp.state = GameDatas.sGameState;
        sp.wMainCmdID = (ushort)(ID());
        sp.wSubCmdID = (ushort)(m_wSubCode);
        sp.wDataSize = (ushort)bdata.Length;
        sp.dataObj = bdata;
        MessageDispatcher.Instance().DispatchMessage(
               0,
               ID(),
               1001,
               2000,
               this,
               sp,
               null
        );
    }

    /// <summary>
    /// 进入关卡
    /// </summary>
    public void toCityScene()
    {
            tocity();
    }

    /// <summary>
    /// 根据职业跳转到对应关卡
    /// </summary>
    public void tocity()
    {
        Debug.Log("进入关卡》》》》》》》》》》》》》》》》》》》》》》》");
        // Occupation 0 goes to the Task scene and any other value goes to loadCityProgress; unused
        // assets are released before either load.
        int nn = (int)GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (nn == 0)
        {
            Resources.UnloadUnusedAssets();
            Application.LoadLevel("Task");
        }
        else
        {
            Resources.UnloadUnusedAssets();
            Application.LoadLevel("loadCityProgress");
        }
    }
    /// <summary>
    /// 更新数据库
    /// </summary>
    public void updataDatas()
    {
        StartCoroutine(updataData());
    }

    /// <summary>
    /// 更新数据走协程
    /// </summary>
    /// <returns></returns>
    public IEnumerator updataData()
    {
        // 更新数据
        if (BeginUpdate)
        {
            // All queued rows are inserted inside one transaction, so they are written together at
            // CommitTrans.
            SqlData sqlData;
            ClientSqllite.db.CreateInsertCommand();
            ClientSqllite.db.BeginTrans();
            while (queue.Count > 0)
            {
                sqlData = (SqlData)queue.Dequeue();
                // Set after the dequeue, this counts the row being inserted plus those still
                // waiting, so with three rows it reads 3, then 2, then 1.
                UpdateCurrCount = queue.Count + 1;
                ClientSqllite.db.InsertIDInto(sqlData.tableName, sqlData.Data);
            }
            ClientSqllite.db.CommitTrans();

           // Records the server version for this table code in DT_VrsnInf, in the row whose Id
           // equals the code.
           ClientSqllite.db.UpdateInto("DT_VrsnInf", new string[] { "Version"}, new string[] { ccd.ServerVer + "" }, "Id", ccd.wSubCode + "");
           
            IsSendToServer = false;
            // This table is done: the next one waits for its own end packet.
            BeginUpdate = false;
        }

        // 发包
        if (commandCode.Count > 0 && !IsSendToServer && queue.Count == 0)
        {
            // A request goes out only when none is pending and no rows are waiting. Because the
            // commit above clears IsSendToServer, a single pass can commit one table and request
            // the next.
            DataBaseCurrentCount--;
            IsSendToServer = true;

            ccd = (cmdCodeData)commandCode.Dequeue();

            // DataBaseCurrentCount ends as the number of codes still waiting after this one.
            DataBaseCurrentCount = commandCode.Count;

            Send(ccd.wSubCode);
            string tableName = string.Empty;
            // Codes 1 to 27 map to table names; 28 to 30 and any other code leave the name empty,
            // so nothing is deleted for them.
            switch (ccd.wSubCode)
            {
                case 1:
                    tableName = "DT_TskInf";
                    break;
                case 2:
                    tableName = "DT_DlyTskInf";
                    break;
                case 3:
                    tableName = "DT_AchvmntTskInf";
                    break;
                case 4:
                    tableName = "DT_CmpltTpInf";
                    break;
                case 5:
                    tableName = "DT_EqpmntInf";
                    break;
                case 6:
                    tableName = "DT_Occupation";
                    break;
                case 7:
                    tableName = "DT_Talent";
                    break;
                case 8:
                    tableName = "DT_SkllDtl";
                    break;
                case 9:
                    tableName = "DT_LvlPrprtyDtl";
                    break;
                case 10:
                    tableName = "DT_AILvlPrprtyDtl";
                    break;
                case 11:
                    tableName = "DT_DngnsInf";
                    break;
                case 12:
                    tableName = "DT_CstmsPssInf";
                    break;
                case 13:
                    tableName = "DT_CDInf";
                    break;
                case 14:
                    tableName = "DT_GftInf";
                    break;
                case 15:
                    tableName = "DT_MnsnInf";
                    break;
                case 16:
                    tableName = "DT_TrsyInf";
                    break;
                case 17:
                    tableName = "DT_CllgInf";
                    break;
                case 18:
                    tableName = "DT_ArnInf";
                    break;
                case 19:
                    tableName = "DT_StrInf";
                    break;
                case 20:
                    tableName = "DT_MarketInf";
                    break;
                case 21:
                    tableName = "DT_Altinf";
                    break;
                case 22:
                    tableName = "DT_RpttnInf";
                    break;
                case 23:
                    tableName = "DT_GvrnmntInf";
                    break;
                case 24:
                    tableName = "DT_ThWldInf";
                    break;
                case 25:
                    tableName = "DT_WrhsInf";
                    break;
                case 26:
                    tableName = "DT_BldInf";
                    break;
                case 27:
                    tableName = "DT_UseGold";
                    break;
                case 28:
                    tableName = string.Empty;
                    break;
                case 29:
                    tableName = string.Empty;
                    break;
                case 30:
                    tableName = string.Empty;
                    break;
            }

            if (tableName != String.Empty)
            {
                // Old rows are removed right after the request, so the table ends up holding only
                // the rows committed for this code.
                Mono.Data.Sqlite.SqliteDataReader deleteTableReader = ClientSqllite.db.ExecuteQuery("DELETE  FROM " + tableName);
            }

        }
        // 结束
        else if (commandCode.Count == 0 && queue.Count == 0 && !IsSendToServer)
        {
            // This branch is reached only when this pass sent no request and both queues are
            // empty; it resets the flags and hands over to the scene-change state.
            IsLoadingCity = false;
            IsSendToServer = false;
            queue.Clear();
            commandCode.Clear();
             BeginUpdate = false;
            StopCoroutine("updataData");
            GetFSM().ChangeState(Updata_DataBase_ToCity.Instance());
        }
        // Each call finishes after yielding once, so further steps need further calls to
        // updataDatas.
        yield return 0;
    }
}
