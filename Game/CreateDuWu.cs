/*
 * Shows a list of teams that the player can join, parsed from a byte buffer, and sends a sit-down
 * request to the server. Start creates a state machine with a global state and an Idle state,
 * registers the entity and wires the create button. After that, Update ticks the machine and
 * HandleMessage forwards telegrams to it. tempBytes must be filled before Read is called; Read
 * turns each fixed-size record into one list row. Clicking a row or the create button sets
 * panelType, and Navigation then sends one of two sit requests.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

public class CreateDuWu : BaseGameEntity
{
    [HideInInspector]
    public int panelType;
    [HideInInspector]
    public int xiaoguankaID;

    [HideInInspector]
    public int tableId;//能进去的table的编号

    [HideInInspector]
    public byte[] tempBytes;//controller给的数据流

    public UIScrollList duiwuList;//队伍列表
    public GameObject duiwuPrefab;//队伍列表中元素

    private StateMachine<CreateDuWu> m_pStateMachine;
    public UIButton createDuiWu;
	void Start () 
    {

        m_pStateMachine = new StateMachine<CreateDuWu>(this);
        // ID() later tags every request this entity sends to the server, so the ID is set before
        // any of those calls.
        base.SetID(234);

        //初始状态为Idle状态
        m_pStateMachine.SetGlobalStateState(CreateDuWu_Global.Instance());

        m_pStateMachine.SetCurrentState(CreateDuWu_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);

        createDuiWu.SetValueChangedDelegate(Createdw);
    }
	
	void Update () 
    {
        m_pStateMachine.SMUpdate();
	}
    public StateMachine<CreateDuWu> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void Read()
    {
        StartCoroutine("ReadData");
    }
    IEnumerator ReadData()
    {
        // Clearing first makes a repeated Read replace the rows instead of appending to them.
        duiwuList.ClearList(true);

        // The buffer is read as back-to-back records of Marshal.SizeOf(CMD_GR_ReturnList) bytes.
        // For example, a 40-byte record and an 80-byte buffer give two rows. The length must be a
        // whole multiple of the record size, because Array.Copy throws on a trailing partial
        // record.
        int maxLength = tempBytes.Length;
        byte[] _Data = tempBytes;
        int tempCount = 0;
        while (tempCount < maxLength)
        {
            int listLength = Marshal.SizeOf(typeof(CMD_GR_ReturnList));
            byte[] tempList = new byte[listLength];
            System.Array.Copy(_Data, tempCount, tempList, 0, listLength);

            CMD_GR_ReturnList returnList = (CMD_GR_ReturnList)GameTools.BytesToStruct(tempList, typeof(CMD_GR_ReturnList));
            byte[] _tempName = returnList.szPlayerName;
            ushort _tempTableNum = returnList.table_num;
            int _tempShouCi = returnList.cb_FirBattle;
            int _tempPlayerNums = returnList.cb_Playernum;

            GameObject _tempObj = (GameObject)Instantiate(duiwuPrefab);
            duiwuList.AddItem(_tempObj);
            
            DuiWuItem dwi = _tempObj.GetComponent<DuiWuItem>();
            // InDuiWu is passed as the row's click callback. It later reads the clicked button's
            // Data as the table ID.
            dwi.SetDWItemInfo(_tempName, _tempTableNum, InDuiWu, _tempShouCi, _tempPlayerNums);

            tempCount += listLength;
        }

        // Every row is built before the single yield, so all the parsing happens inside the
        // StartCoroutine call.
        yield return 0;
    }

    #region 5秒之后刷新列表
    public void RefreshList()
    {
        // Invoke works by method name, so ExecuteRefresh must keep exactly that name. Calling this
        // twice queues two refreshes, and Cancel removes every pending one.
        Invoke("ExecuteRefresh", 5.0f);
    }

    public void ExecuteRefresh()
    {
        Debug.Log("已过5秒，重新发送列表请求消息，刷新列表");
        // The stage ID comes from PublicBianLiang.xiaoguankaId, not from this class's xiaoguankaID
        // field.
        ClientToServer.m_instance.CmdToServer(base.ID(), (int)HandRequestType._SecondFormation_Req, PublicBianLiang.xiaoguankaId);
        Debug.Log("发送小关卡的Id(PublicBianLiang.xiaoguankaId)为 : " + PublicBianLiang.xiaoguankaId);
    }

    public void Cancel()
    {
        CancelInvoke("ExecuteRefresh");
    }
    #endregion
    //进如对队伍列表中的响应
    public void InDuiWu(IUIObject obj)
    {
        UIButton _tempObj = (UIButton)obj;
        // Data must hold a boxed int, otherwise the cast throws before any request is sent.
        tableId = (int)_tempObj.Data;
        panelType = (int)ViewType.Zhengzhan_newui;
        Navigation();
    }
    //创建队伍的按钮响应
    public void Createdw(IUIObject obj)
    {
        RandomSend.isFirtSend = true;
        panelType = (int)ViewType.ZhanDouKaiShi;//进入战斗界面
        Navigation();
    }
    /***********************导航***********************/
    public void Navigation()
    {
        initNavigationArray();

        CMD_GR_UserSitReq userSit;
        userSit = new CMD_GR_UserSitReq();

        byte[] _tempBytes = null;

        // Only the two cases below send anything; any other panelType leaves Navigation doing
        // nothing.
        switch ((ViewType)panelType)
        {
            case ViewType.ZhanDouKaiShi:
                // Creating a team always asks for table 0, chair 0. Joining puts the clicked row's
                // table into wTableID. Both requests narrow the stage ID to ushort.
                userSit.wTableID = 0;
                userSit.wChairID = 0;          
                userSit.dwStageID = (ushort)PublicBianLiang.xiaoguankaId;


                _tempBytes = GameTools.StructToBytes(userSit);
                ClientToServer.m_instance.CmdToServer(base.ID(), (int)HandRequestType._GR_UserSit_Req, _tempBytes);
                base.openScreenLock();//开启屏幕锁
                break;
            case ViewType.Zhengzhan_newui:
                userSit.wTableID = (ushort)tableId;
                userSit.wChairID = 0;
                userSit.dwStageID = (ushort)PublicBianLiang.xiaoguankaId;

                _tempBytes = GameTools.StructToBytes(userSit);
                ClientToServer.m_instance.CmdToServer(base.ID(), (int)HandRequestType._UserSitdowm_Req, _tempBytes);
                base.openScreenLock();//开启屏幕锁
                break;

        }
    }
    /********导航数组根据情况初始化*********/
    public void initNavigationArray()
    {
        // Both cases fill identical arrays. For any other panelType the arrays keep their earlier
        // values, and those are what gets wrapped below.
        switch ((ViewType)panelType)
        {
            case ViewType.ZhanDouKaiShi:

                BringInPkg = new int[1] { 62 };
                DissMissPkg = new int[1] { 61 };
                BringInBackPgk = new int[1] { 62 };
                DissMissBackPgk = new int[1] { 61 };
                break;
            case ViewType.Zhengzhan_newui:
                BringInPkg = new int[1] { 62 };
                DissMissPkg = new int[1] { 61 };
                BringInBackPgk = new int[1] { 62 };
                DissMissBackPgk = new int[1] { 61 };
                break;
        }
        // New dictionaries are built on every call, so adding key 0 can never hit a duplicate key.
        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);

        _DissMissBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }
}
