/*
 * Drives a Unity team-lobby panel. Each button listener sets panelType, plus readyMingLing or
 * tirenChairId where needed. Navigation then rebuilds the navigation arrays and sends the matching
 * command through ClientToServer. Read refreshes the panel: it clears the member slots and runtime
 * buttons, unpacks tempBytes into DYII slots by chair id, then finds the local player's slot by
 * name and builds either the leader's or a member's buttons. A StateMachine created in Start
 * handles Update and HandleMessage, and the entity registers with EntityManager under ID 235.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using System.Text;

public class DuiWuInfo : BaseGameEntity
{
    /// <summary>
    /// 标记 //解散 离开 开战 准备 踢人 。。。
    /// </summary>
    [HideInInspector]
    public int panelType;
    
    [HideInInspector]
    public static int xiaoGuanKaId;
    
    /// <summary>
    /// 本队椅子号
    /// </summary>
    [HideInInspector]
    public int duiyuanChairId;

    /// <summary>
    /// 广播个本队其他人，自己个人的是否准备状态
    /// </summary>
    [HideInInspector]
    public int readyMingLing;

    /// <summary>
    /// 要踢哪个客户端
    /// </summary>
    [HideInInspector]
    public int tirenChairId;
    
    
    /// <summary>
    /// Created in Start; Update, GetFSM and HandleMessage all use it, so it is null until Start has
    /// run.
    /// </summary>
    private StateMachine<DuiWuInfo> m_pStateMachine;

    /// <summary>
    /// Built by ReadData only when the local player holds slot 0. Each refresh destroys it and sets
    /// it back to null.
    /// </summary>
    [HideInInspector]
    public UIButton jiesanduiwu;
    
    /// <summary>
    /// One prefab serves as both the disband and the leave button; ReadData tells them apart by
    /// swapping the child sprite's texture.
    /// </summary>
    public UIButton jiesan_lidui_prefab;
    public Transform jiesanPoint;
    public Transform liduiPoint;
    
    [HideInInspector]
    public UIButton lidui;
    [HideInInspector]
    public UIButton kaizhan;

    public UIButton kzPrefab;
    
    public Transform kzPoint;

    public GameObject readyToggleBtn;
    
    /// <summary>
    /// Filled by ReadData at the same index as tirenBtnPoints, so it needs at least
    /// tirenBtnPoints.Length entries. Entries are destroyed and nulled on each refresh.
    /// </summary>
    public UIButton[] tirenBtn;
    
    public Transform[] tirenBtnPoints;
    
    public UIButton tirenbtnPrefab;

    //离开按钮
    public UIButton exitBtn;
    //离开按钮的显示的图片
    public SimpleSprite exitBtnSprite;

    //帮助原生预制
    public UIButton helpBtn;
    //帮助显示的图片
    public SimpleSprite helpBtnSprite;
    
    /// <summary>
    /// Taken from readyToggleBtn in Start. ReadData uses it as five member slots indexed 0 to 4,
    /// and slot 0 is treated as the leader.
    /// </summary>
    [HideInInspector]
    public DuiYuanInfoItem DYII;
    
    
    /// <summary>
    /// Raw player list: CMD_GR_PlayerList records packed back to back. It must be assigned before
    /// Read runs.
    /// </summary>
    [HideInInspector]
    public byte[] tempBytes;
    
    [HideInInspector]
    public bool isDuiZhang;

	/// <summary>
	/// SetID comes before RegisterEntity so the entity is registered under 235, and the global
	/// state is set before the starting Idle state.
	/// </summary>
	void Start ()
	{
        isDuiZhang = false;

        DYII = readyToggleBtn.GetComponent<DuiYuanInfoItem>();
        

        m_pStateMachine = new StateMachine<DuiWuInfo>(this);
        SetID(235);
        m_pStateMachine.SetGlobalStateState(DuiWuInfo_Global.Instance());
        m_pStateMachine.SetCurrentState(DuiWuInfo_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
	}

	void Update ()
	{
        m_pStateMachine.SMUpdate();
	}
    
    public StateMachine<DuiWuInfo> GetFSM()
    {
        return m_pStateMachine;
    }

    //处理消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
	

    
    /// <summary>
    /// _index must be in range and that slot must already hold a button created by ReadData;
    /// otherwise the call throws.
    /// </summary>
    public void SetTirenControlEnable(int _index,bool _bool)
    {
        tirenBtn[_index].controlIsEnabled = _bool;
    }

    #region button listener

    /// <summary>
    /// 解散队伍按钮
    /// </summary>
    public void JieSanListener(IUIObject obj)
    {
        // Cases 9 and 8 both send LiKai in Navigation; case 9 also dispatches message 21 to entity
        // 245 first.
        panelType = 9;
        Navigation();
    }

    /// <summary>
    /// 离开队伍按钮
    /// </summary>
    public void LiKaiListener(IUIObject obj)
    {
        panelType = 8;
        Navigation();
    }

    /// <summary>
    /// 开战按钮
    /// </summary>
    public void KanZhanListener(IUIObject obj)
    {
        // Skips panelType and Navigation: it dispatches message 21 to entity 245, then sends
        // command 9 directly.
        MessageDispatcher.Instance().DispatchMessage(0.0001f, ID(), 245, 21, this, null);
        Debug.LogWarning("KanZhanListener");
        ClientToServer.m_instance.CmdToServer(ID(), 9);
    }
    
        /// <summary>
        /// 准备按钮
        /// </summary>
    public void ReadyToggleBtnListener(IUIObject obj)
    {
        // The cast requires the sender to be a UIStateToggleBtn. Any other state name leaves
        // readyMingLing at its previous value, and that value is still sent.
        UIStateToggleBtn _tempBtn = (UIStateToggleBtn)obj;
        
        switch (_tempBtn.StateName)
        {
            case "notReady":
                readyMingLing = 18;
                break;
            case "Ready":
                readyMingLing = 17;
                break;
        }

        panelType = 15;
        Navigation();
    }
    
    /// <summary>
    /// 踢人
    /// </summary>
    public void TiRenBtnListener(IUIObject obj)
    {
        UIButton _btn = (UIButton)obj;
        // Data was set to j + 1 in ReadData, so kick button 0 targets chair 1.
        tirenChairId = (int)_btn.Data;

        panelType = 16;
        Navigation();
    }
    #endregion

    /// <summary>
    /// initNavigationArray runs first so the four dictionaries match panelType. Case 15 sends the
    /// raw readyMingLing value and, unlike the other cases, does not call openScreenLock. Values
    /// that are not listed send nothing.
    /// </summary>
    public  void Navigation()
    {
        initNavigationArray();
 
        switch (panelType)
        {
            case 9:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, ID(), 245, 21, this, null);
                ClientToServer.m_instance.CmdToServer(ID(), (int)CMD_ClientCmdState_List.LiKai);
                //隐藏键盘遮罩
                openScreenLock();

                break;
            case 8:
                ClientToServer.m_instance.CmdToServer(ID(), (int)CMD_ClientCmdState_List.LiKai);
                //隐藏键盘遮罩
                openScreenLock();
                break;
            case 14:

                MessageDispatcher.Instance().DispatchMessage(0.0001f, ID(), 245, 21, this, null);
                ClientToServer.m_instance.CmdToServer(ID(), (int)CMD_ClientCmdState_List.KaiZhan);
                //隐藏键盘遮罩
                openScreenLock();


                break;
            case 15:
                ClientToServer.m_instance.CmdToServer(ID(), readyMingLing);
                break;
            case 16:

                  ClientToServer.m_instance.CmdToServer(ID(), (int)CMD_ClientCmdState_List.KickOut, tirenChairId);

                //隐藏键盘遮罩
                openScreenLock();
                break;
        }
    }



    /// <summary>
    /// Case 16 falls to default, so the arrays keep whatever an earlier panelType left in them.
    /// Each call replaces all four dictionaries with a single key 0 entry. Case 15 arrays hold one
    /// zero.
    /// </summary>
    public void initNavigationArray()
    {
        switch (panelType)
        {
            case 9:
                BringInPkg = new int[] {61};
                DissMissPkg = new int[] {62};
                BringInBackPgk = new int[] {61};
                DissMissBackPgk = new int[] { 62 };
                break;
            case 8:
                BringInPkg = new int[] { 61 };
                DissMissPkg = new int[] { 62 };
                BringInBackPgk = new int[] { 61 };
                DissMissBackPgk = new int[] { 62};
                break;
            case 14:
                BringInPkg = new int[] { 65 };
                DissMissPkg = new int[] { 62, 64, 57 };
                BringInBackPgk = new int[] { 65 };
                DissMissBackPgk = new int[] { 62, 64, 57 };
                break;
            case 15:
                BringInPkg = new int[1];
                DissMissPkg = new int[1];
                BringInBackPgk = new int[1];
                DissMissBackPgk = new int[1];
                break;
            default:
                break;
        }

        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);

    }

    #region
    /// <summary>
    /// 运行协程
    /// </summary>
    public void Read()
    {
        // Starts the coroutine by its string name, so renaming ReadData breaks this call without a
        // compile error.
        StartCoroutine("ReadData");
    }

    
    private IEnumerator ReadData()
    {
        //将基本信息清空
        isDuiZhang = false;

        

        // All five slots are reset to NotReady and disabled. Only the local member's toggle is
        // enabled again later.
        for (int i = 0; i < 5; i++)
        {
            DYII.ClearInfo(i);
            DYII.ResetBtns(i, ReadyToggleBtnListener);
            DYII.InitBtn(i, (int)CMD_ReadyState_List.NotReady);
            DYII.BtnControlEnabled(i, false);
        }
        //把踢人按钮清除
        for (int i = 0; i < tirenBtn.Length; i++)
        {
            // Null checks let a refresh run even when no kick buttons exist, as happens for a
            // member or on the first call.
            if (tirenBtn[i] != null)
            {
                Destroy(tirenBtn[i].gameObject);
                tirenBtn[i] = null;
            }
        }

       

        //按钮也清理一下
        if (jiesanduiwu != null)
        {
            Destroy(jiesanduiwu.gameObject);
            jiesanduiwu = null;
        }
        if (lidui != null)
        {
            Destroy(lidui.gameObject);
            lidui = null;
        }
        if (kaizhan != null)
        {
            Destroy(kaizhan.gameObject);
            kaizhan = null;
        }

        //获取自己的昵称
        string tempPlayerName = "[#4e301d]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName)) + "[#]";


        int maxLength = tempBytes.Length;
        byte[] _Data = tempBytes;
        int tempCount = 0;
        int tempIndex = 0;
        // Each loop pass reads one struct of this marshalled size.
        int structLength = Marshal.SizeOf(typeof(CMD_GR_PlayerList));
        
        // Example: with a struct size of 100 and 300 bytes, the loop runs three times and leaves
        // tempIndex at 3. A trailing partial record makes Array.Copy throw.
        while (tempCount < maxLength)
        {
			byte[] tempOneStruct = new byte[structLength];
			Array.Copy(_Data, tempCount, tempOneStruct, 0, structLength);
            
			CMD_GR_PlayerList playerList = (CMD_GR_PlayerList)GameTools.BytesToStruct(tempOneStruct, typeof(CMD_GR_PlayerList));
			byte[] _tempName = playerList.szPlayerName;
			Debug.Log("名字 : " +  GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_tempName)));
            
			int _tempLevel = playerList.w_PlayerLv;
			Debug.Log("玩家等级 : " + playerList.w_PlayerLv);
            
			int _tempItemLevel = playerList.w_WpLv;
			Debug.Log("物品等级 : " + playerList.w_WpLv);
            
			int _tempZhiye = playerList.cb_HeroType;
			Debug.Log("玩家职业 : " + playerList.cb_HeroType);
            
			int _tempTianfu = playerList.cb_HeroTalent;
			Debug.Log("玩家天赋 : " + playerList.cb_HeroTalent);
            
			int _tempCountry = playerList.cb_HeroCountry;
			Debug.Log("玩家国家 : " + playerList.cb_HeroCountry);
            
			int _tempReadyState = playerList.cb_Ready;
			Debug.Log("玩家准备状态 : " + playerList.cb_Ready);
			
            int _tempPlayerChairId = playerList.cb_ChairId;
            Debug.Log("玩家的椅子号 : " + playerList.cb_ChairId);
            
            //显示
            //将同一个位置的给换掉
            DYII.SetBtnsInfo(_tempPlayerChairId,  _tempTianfu, _tempName, _tempZhiye, _tempLevel, _tempCountry, _tempItemLevel, _tempReadyState);
            
			tempIndex++;
            tempCount += structLength;
        }

        //找到自己的位置
        for (int i = 0; i < 5; i++)
        {
            //如果和自己游戏里面的昵称相同，就按队长或队员创建按钮
            if (tempPlayerName.Equals(DYII.names[i].Text))
            {
                // The leader gets disband, start and kick buttons. The leader's own toggle stays
                // disabled, as set during the reset.
                if (i == 0) //如果队长位置等于零
                {

                    //开战 解散队伍 如果是队长 发个消息
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, ID(), 245, 20, this, null);
                    Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");

                    isDuiZhang = true;

                    UIButton _tempUB = (UIButton)Instantiate(jiesan_lidui_prefab, jiesanPoint.position, Quaternion.identity);
                    _tempUB.transform.parent = jiesanPoint;

                    jiesanduiwu = _tempUB;

                    //处理显示转换
                    SimpleSprite _tempUBSprite = jiesanduiwu.GetComponentInChildren<SimpleSprite>();
                    _tempUBSprite.renderer.material.mainTexture = Resources.Load("_View_ZhengZhan/63") as Texture2D;

                    jiesanduiwu.SetValueChangedDelegate(JieSanListener);



                    
                    UIButton _tempKZ = (UIButton)Instantiate(kzPrefab, kzPoint.position, Quaternion.identity);
                    _tempKZ.transform.parent = kzPoint;
                    
                    kaizhan = _tempKZ;

                    kaizhan.SetValueChangedDelegate(KanZhanListener);
                    

                    Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");

                    // Enabling follows the record count, not chair ids. With three players,
                    // tempIndex is 3, so buttons 0 and 1 (chairs 1 and 2) stay enabled and buttons
                    // from index 2 onward are disabled.
                    for (int j = 0; j < tirenBtnPoints.Length; j++)
                    {
                        UIButton _tempTiRenBtn = (UIButton)Instantiate(tirenbtnPrefab, tirenBtnPoints[j].position, Quaternion.identity);
                        _tempTiRenBtn.transform.parent = tirenBtnPoints[j].transform;
                        tirenBtn[j] = _tempTiRenBtn;
                        tirenBtn[j].Data = j + 1;
                        tirenBtn[j].SetValueChangedDelegate(TiRenBtnListener);
                        if (j >= (tempIndex - 1))
                        {
                            tirenBtn[j].controlIsEnabled = false;
                        }
                    }
                }
                else
                {
                    // A non-leader gets the leave button, with texture 64 in place of the disband
                    // texture 63.
                    UIButton _tempUB = (UIButton)Instantiate(jiesan_lidui_prefab, liduiPoint.position, Quaternion.identity);
                    _tempUB.transform.parent = liduiPoint;
                    
                    lidui = _tempUB;
                    
                    //处理显示转换
                    SimpleSprite _tempUBSprite = lidui.GetComponentInChildren<SimpleSprite>();
                    _tempUBSprite.renderer.material.mainTexture = Resources.Load("_View_ZhengZhan/64") as Texture2D;
                    
                    lidui.SetValueChangedDelegate(LiKaiListener);

                    //开启准备的按钮
                    DYII.BtnControlEnabled(i, true);
                    DYII.SetBtnsListener(i,ReadyToggleBtnListener);

                    isDuiZhang = false;
                }

                //找到自己的椅子位置。。。
                duiyuanChairId = (int)(DYII.readyBtns[i].Data);
            
                // Stops at the first name match. If nothing matches, no action buttons are
                // created, isDuiZhang stays false and duiyuanChairId keeps its old value.
                break;
            }
        }

        // All the work above runs before this first yield, so it completes inside the
        // StartCoroutine call in Read.
        yield return 0;
    }

    #endregion

}
