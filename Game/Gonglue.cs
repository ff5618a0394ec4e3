/*
 * Shows up to four records from a server buffer as prefab items at the points transforms, and lets
 * the player go back to the view registered as UI_VIEW_JINGONGLUE or open one record. Start builds
 * and registers the state machine that Update ticks and HandleMessage forwards telegrams to. Both
 * button handlers set panelType first and then call Navigation, which rebuilds the package
 * dictionaries from that value before acting on it. Read fills zhanbaoInfos, and the back path
 * calls Des to destroy those instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
///攻略界面
/// </summary>
public class Gonglue : BaseGameEntity{
	private StateMachine<Gonglue> m_pStateMachine;
	
	//返回
	public UIButton backBtn;
	
	//导航数据
	[HideInInspector]
	public int panelType=0;
	/// <summary>
	/// Serialized ZhanBaoId payload, set by SeeListener and sent unchanged by the ZBZB_PANEL branch
	/// of Navigation.
	/// </summary>
	[HideInInspector]
	public byte[] zhanbaoId;
	//点(一共四个点，用数组做一个队列)
	public   Transform[] points;
	//预制体
	public  GameObject objPrefab;
	
	//存储预制体
	[HideInInspector]
	public GameObject[] zhanbaoInfos;
	
	void Start () {
		m_pStateMachine = new StateMachine<Gonglue>(this);
		SetID(ENTITY_ID.UI_VIEW_GONGLUE);
		m_pStateMachine.SetGlobalStateState(Gonglue_Global.Instance());
		m_pStateMachine.SetCurrentState (Gonglue_Idle.Instance ());
		EntityManager.Instance().RegisterEntity(this);
		
		backBtn.SetValueChangedDelegate(BackBtnListener);
		//初始化
		this.zhanbaoInfos = new GameObject[4];
	}
	
	// Update is called once per frame
	void Update () {
		m_pStateMachine.SMUpdate();
	}



	public StateMachine<Gonglue> GetFSM()
	{
		return m_pStateMachine;
	}


	public override bool HandleMessage(Telegram telegram)
	{	
		return m_pStateMachine.HandleMessage(telegram);
		
	}
	/// <summary>
	///返回按钮监听
	/// </summary>
	/// <param name="obj">Object.</param>
	public void  BackBtnListener(IUIObject obj)
	{
		panelType = PANEL_TYPE.CGL_PANEL;
		Navigation ();
	}
	/// <summary>
	///查看战报 (navigation（战报）)
	/// </summary>
	/// <param name="obj">Object.</param>
	public void SeeListener(IUIObject obj)
	{
		panelType = PANEL_TYPE.ZBZB_PANEL;
        // The clicked button's Data must hold a boxed int; it is then cast to uint, so a negative
        // value wraps (for example -1 becomes 4294967295).
        UIButton BtnObj = (UIButton)obj;
        int data = (int)(BtnObj.Data);

        ZhanBaoId z1 = new ZhanBaoId()
        {
            zhanbaoId = (uint)data
        };

        // Stored before Navigation because the ZBZB_PANEL branch sends this buffer.
        this.zhanbaoId =  GameTools.StructToBytes(z1);
		Navigation ();
	}
	/// <summary>
	///导航
	/// </summary>
	public void Navigation()
	{
		// Must run before the switch, because the ViewNavigation calls below read the dictionaries
		// it rebuilds for the current panelType.
		initNavigationArray ();
		//控制ui 显示和隐藏
		switch (panelType) {
		case PANEL_TYPE.CGL_PANEL:
			// Sends GONGLUE_BACK to UI_VIEW_JINGONGLUE, the ID JinGongLue gives itself, after a
			// tiny delay, and then this view destroys its items.
			MessageDispatcher.Instance().DispatchMessage(0.0001f, // time delay
			                                             ID(),        // sender ID
			                                             ENTITY_ID.UI_VIEW_JINGONGLUE,  // receiver ID
			                                             MAIN_ACTION.GONGLUE_BACK,      // msg
			                                             this, 
			                                             null,
			                                             null);
			Des();
			//导航
			ViewNavigation(NAVIGATION_MESSAGE.DISAPPEAR, this._DissMiss);
			ViewNavigation(NAVIGATION_MESSAGE.APPEAR, this._BringIn);
			break;
		case PANEL_TYPE.ZBZB_PANEL:
			// This branch sends the request and locks the screen but makes no ViewNavigation call.
			Zhengzhan.warType = WarType.SeeGongLue;
			// a recorded fight: its result is shown, not applied
			FightFactoryMgr.IsLookFightInfo = true;
			ClientToServer.m_instance.CmdToServer (ID(), CmdId.Zero_StrategyRT_CMD,zhanbaoId);
				//打开屏蔽
			openScreenLock ();
			break;
		}
	}
	/// <summary>
	///初始化数组
	/// </summary>
	public void initNavigationArray()
	{
		// Any panelType other than these two leaves the four arrays as they were, and the
		// dictionaries below are still rebuilt from them.
		switch (panelType) {
		case PANEL_TYPE.CGL_PANEL:
			this.BringInPkg=new int[]{PACKAGE.JIN_PACK};
			this.DissMissPkg=new int[]{PACKAGE.GONGLUE_PACK};
			this.BringInBackPgk=new int[]{PACKAGE.JIN_PACK};
			this.DissMissBackPgk=new int[]{PACKAGE.GONGLUE_PACK};
			break;
		case PANEL_TYPE.ZBZB_PANEL:
			this.BringInPkg=new int[]{PACKAGE.FIGHTBEFOR_PACKAGE};
			this.DissMissPkg=new int[]{PACKAGE.GONGLUE_PACK,PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.CTIAO};
			this.BringInBackPgk=new int[]{PACKAGE.FIGHTBEFOR_PACKAGE};
			this.DissMissBackPgk=new int[]{PACKAGE.GONGLUE_PACK,PACKAGE.ZHENZHANG_PACKAGE,PACKAGE.CTIAO};
			break;

		}
		this._BringIn=new Dictionary<int, int[]>();
		this._BringIn.Add(0, BringInPkg);
		this._DissMiss=new Dictionary<int, int[]>();
		this._DissMiss.Add(0, DissMissPkg);
		this._BringInBack=new Dictionary<int, int[]>();
		this._BringInBack.Add(0, BringInBackPgk);
		this._DissMissBack=new Dictionary<int, int[]>();
		this._DissMissBack.Add(0, DissMissBackPgk);
	}
	/// <summary>
	/// 接收服务器数据，解析
	/// </summary>
	/// <param name="_bytes">Bytes.</param>
	public void Read(byte[] _bytes)
	{
		// The buffer is read as back-to-back records of Marshal.SizeOf(DB_GR_BACK_StrategyRT_MSG)
		// bytes. The loop stops at the first incomplete record or after the smaller of
		// zhanbaoInfos.Length and points.Length items. For example, with 40-byte records and 90
		// bytes, items are built from bytes 0 to 39 and 40 to 79, and the last 10 bytes are
		// ignored.
		byte[] _place=_bytes;
		//字节数组长度
		int _lenth=_place.Length;
		//一个战报的长度
		int _zhanBaolength=Marshal.SizeOf(typeof(DB_GR_BACK_StrategyRT_MSG));
		//定义读取的长度
		int _index=0;
		//定义存储的矩阵数组
		byte[] _bReads=new byte[_zhanBaolength];
		//计数
		int j=0;
		//判断是否读取完
		while(_index+_zhanBaolength<=_lenth && j<zhanbaoInfos.Length && j<points.Length)
		{
			//字节数复制
			Array.Copy(_place, _index, _bReads, 0, _zhanBaolength);
			//转换成DB_GR_BACK_StrategyRT_MSG
			DB_GR_BACK_StrategyRT_MSG _zhanbao=(DB_GR_BACK_StrategyRT_MSG)GameTools.BytesToStruct(_bReads, typeof(DB_GR_BACK_StrategyRT_MSG));

			//得到的数据放入到预制体，再放到point点
			zhanbaoInfos[j]= (GameObject)Instantiate(objPrefab, points[j].position, Quaternion.identity); 
			zhanbaoInfos[j].transform.parent=	points[j];
			GongLueItem gle= zhanbaoInfos[j].GetComponent("GongLueItem") as GongLueItem;
			gle.SetNameText(_zhanbao.szPlayerName);
			gle.SetDateText(_zhanbao.wyear,_zhanbao.cbmonth,_zhanbao.cbday);
			// Each item gets its record's dwPid, with SeeListener as the handler, so opening a
			// record goes back through SeeListener.
			gle.SetBtnInfo(_zhanbao.dwPid,SeeListener);
			// Advancing by whole records keeps each copy aligned, and _bReads is fully overwritten
			// on every pass.
			_index+=_zhanBaolength;
			j++;
		}
	}
	/// <summary>
	///销毁实例化物体
	/// </summary>
	public void Des()
	{
		for(int i=0;i<zhanbaoInfos.Length;i++)
		{
			if(zhanbaoInfos[i]!=null)
			{
				Destroy(zhanbaoInfos[i]);
			}
		}
	}



}
