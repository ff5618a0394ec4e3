/*
 * A Unity component that registers itself as a messaging entity, runs its own state machine every
 * frame, shows a timed notice panel and sends notice requests to the server. Start sets the entity
 * ID, gives the state machine a global and an idle state, registers with EntityManager, fills the
 * navigation tables and disables the back button while wiring its handler. Incoming telegrams are
 * passed straight to the state machine. ShowScrollDialogue fills the text from the received notice
 * struct and closes the panel after three seconds, unless the back button closes it sooner.
 */
using UnityEngine;
using EasyMotion2D;
public class MSG : BaseGameEntity {

	private StateMachine<MSG> m_pStateMachine;
	
	/** 公告试图类
	 * 全局
	 */
	public UIPanelManager _ScrollDialogueMgr;
	/// <summary>
	/// 消息界面
	/// </summary>
	public UIPanel _ScrollDialoguePanel;
	/// <summary>
	/// 消息界面 文本
	/// </summary>
	public SpriteText _ScrollText;
	/// <summary>
	/// 返回按钮
	/// </summary>
	public UIButton _backButton;
	// 是否已经读取公告信息
	[HideInInspector]public static bool iSReadMsg = false;

    public CMD_GR_UserNotice cmd_gr_UserNotice;

    public CMD_GR_GameNotice cmd_gr_notice;

	void Start()
	{ 
		//实例化状态机
		m_pStateMachine = new StateMachine<MSG>(this);
		// This ID is later cast to ushort as the packet's main command in CmdToServer, so it must
		// be set before any request goes out.
		SetID(201);
		//添加全局状态
		m_pStateMachine.SetGlobalStateState(MSG_Global.Instance());
		//当前为关闭状态
		m_pStateMachine.SetCurrentState(MSG_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

		initNavigationArray();

		//设置为不可用
		_backButton.controlIsEnabled = false;
		_backButton.SetValueChangedDelegate(backButtonDelegate);
	}

	public void initNavigationArray()
	{
		// Each navigation dictionary gets a single entry under key 0 that holds a one-element
		// array.
		BringInPkg = new int[]{26};
		DissMissPkg = new int[]{1};
		BringInBackPgk = new int[]{1};
		
		_BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringIn.Add (0, BringInPkg);
		_DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMiss.Add(0, DissMissPkg);
		_BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringInBack.Add(0, BringInBackPgk);
	}
    void Update()
	{ 
		m_pStateMachine.SMUpdate();
	}



	/// <summary>
	/// 刷新相应的消息界面
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="time">Time.</param>
    public void ViewUpdate(SpriteText  text,SpriteText time)
    {
        // The content bytes are decoded as UTF-16 and then passed through GameTools.CstringZero.
        text.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_UserNotice.cbContent));
		//时间
		time.Text = System.DateTime.Now.Year + "/" +  System.DateTime.Now.Month + "/" +  System.DateTime.Now.Day;
    }
    public void ShowScrollDialogue()
    {
		_ScrollText.Text = "[#0277d2]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_notice.cbContent));

		_ScrollDialogueMgr.BringIn("_ScrollDialoguePanel");
		// Cancelling first makes repeated calls restart the three-second timer instead of queuing
		// several closes.
		CancelInvoke("CloseScrollDialogue");
		Invoke ("CloseScrollDialogue",3.0f);
    }

	public void CloseScrollDialogue()
	{
		_ScrollDialogueMgr.Dismiss();
	}
	
	public void backButtonDelegate(IUIObject obj)
	{
		// The pending auto-close is cancelled so that Dismiss is not called a second time after
		// the manual close.
		CancelInvoke("CloseScrollDialogue");
		CloseScrollDialogue();
	}
	public StateMachine<MSG> GetFSM()
	{
		return m_pStateMachine;
	}

	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}

	/// <summary>
	/// 发送消息请求数据包到服务端
	/// </summary>
	/// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        byte[] msgbytes = null;

		// Only sub code 1 builds a payload, which is a CMD_GR_Msg with dwType 1.
		switch (m_wSubCode)
        {
			case 1:
				CMD_GR_Msg msg = new CMD_GR_Msg();
				msg.dwType = 1;
				msgbytes = GameTools.StructToBytes(msg);
				break;
        }

        SystemPackage mSystemPackage = new SystemPackage();

        mSystemPackage.state = GameDatas.sGameState;

        mSystemPackage.wMainCmdID = (ushort)ID();
        mSystemPackage.wSubCmdID = (ushort)m_wSubCode;

        // The size is cast to ushort, so a payload of 65536 bytes or more would wrap.
        mSystemPackage.wDataSize = (ushort)msgbytes.Length;
        mSystemPackage.dataObj = msgbytes;

        // Dispatches with zero delay, carrying the package as extra data for the socket handler.
        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(),(int)ClientPacketHandlerCMD.MSG_SOCKET_REQ_DATA, (int)SocketCmdMessage.SMT_CHILD, this, mSystemPackage, null);
    }
}
