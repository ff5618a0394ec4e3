/*
 * Drives the in-game mail screen. It asks the server for the mail list and shows it in a scroll
 * list filtered by the tab held in emailRadioType. From there the player can open, reply to,
 * write, save and delete mails, and can also send customer-service messages. Each request fills
 * one of the reused cmd_gr_ structs and goes through CmdToServer, which wraps it in a
 * SystemPackage for the MessageDispatcher; telegrams reaching HandleMessage are passed to the
 * state machine. emailCache holds list entries and emailDataList holds fetched mail bodies, both
 * matched by dwEmailID. Panels switch by filling BringInPkg/DissMissPkg and the _BringIn/_DissMiss
 * maps before each ViewNavigation call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Email : BaseGameEntity
{
	/// <summary>
	/// Set in Awake, so other code can reach the mail screen before its Start has run.
	/// </summary>
	public static Email instance;
	
	public UITextField _NameFiled;
	public UITextField _WriteTtitleFiled;
	public UITextField _WriteInfoField;
	public UITextField _SendWriteFiled;
	
	/// <summary>
	/// Set to ONE by deleteEmailDel or ALL by deleteAllEmailDel, and read by deleteEnterEmail when
	/// the confirm dialog's button is pressed.
	/// </summary>
	public EMAIL_DELETE_TYPE _EmailDeleteType;
	/// <summary>
	/// Ids sent by deleteAllEmailItem, in send order; ViewUpdate_EmailAllDelete takes one from the
	/// front on each call.
	/// </summary>
	public Queue deleteAllQueue;
	
	public UIButton _ShowDiaEnterButton;
	public SpriteText _ShowDiaText;
	
	/// <summary>
	/// Created in Start with Email_Global as its global state and Email_Idle as its current state;
	/// ticked in Update and given telegrams in HandleMessage.
	/// </summary>
	private StateMachine<Email> m_pStateMachine;
	
	/// <summary>
	/// Request structs reused between calls. Each handler sets the fields it needs and CmdToServer
	/// serializes the struct as it stands, so fields left over from an earlier request go out
	/// again. The list request is the one exception: CmdToServer builds it fresh.
	/// </summary>
	public CMD_GR_EmailSend 			cmd_gr_emailsend;
	public CMD_GR_EmailList 			cmd_gr_emaillist;
	public CMD_GR_EmailInfo 			cmd_gr_emailinfo;
	public CMD_GR_EmailState 			cmd_gr_emailstate;
	
	/// <summary>
	/// List entries from the server. ViewUpdate builds the current tab's rows from them, and
	/// deletions remove entries by dwEmailID.
	/// </summary>
	public ArrayList 					emailCache;
	/// <summary>
	/// Entries rebuilt from TBL_PlyMail for the deleted tab, in the same order as the scroll rows,
	/// so index i here is row i of _emailScrollList.
	/// </summary>
	public ArrayList					emailDeleteCache;
	
	[HideInInspector]
	public int 							emailRadioType;
	[HideInInspector]
	public int 							sub_gr_email;
	
	public UIButton _primyEmailButton;
	//----the write email
	public int SendEmailType = 0;
	public UIButton _WriteEmailBtn;
	public SpriteText _WriteEmailRecv;
	public SpriteText _WriteEmailTitleText;
	public SpriteText _WriteEmailText;
	
	public SpriteText _ReSendUserText;
	public SpriteText _ReSendInfoText;
	//resend
	public UIButton _ReSendEmailBtn;
	
	public UIButton _SaveEmailBtn;
	public UIButton _deleteEmailBtn;
	public UIButton _deleteAllEmailBtn;
	
	public UIButton _FaSongEmail;
	public UIButton _FaSongCancel;
	
	public UIButton _FightSytemBtn;
	
	//list
	public UIScrollList _emailScrollList;
	public GameObject _emailListItem;
	/// <summary>
	/// Fetched mail bodies; emailItemDel shows a mail from here without asking the server again.
	/// </summary>
	public ArrayList emailDataList;
	/// <summary>
	/// Bodies rebuilt from TBL_PlyMail for the deleted tab; deleteLookDelegate searches it by id.
	/// </summary>
	public ArrayList enailDeleteDataList;
	
	/// <summary>
	/// The mail currently open. A dwEmailID of 0 means none, and the reply, save and delete
	/// handlers check for that before acting.
	/// </summary>
	public CMD_GR_EmailInfoData cmd_gr_EmailInfoData;
	
	//look email
	public UIScrollList _LookScrollist;
	public UIListItem _LookScrollItem;
	public SpriteText _UserText;
	public SpriteText _LookInfo;
	public SpriteText _lookTime;
	//write
	public UIScrollList _WriteList;
	public UIListItem _WriteListObject;
	//resend
	
	public UIScrollList _RendSendList;
	public UIListItem _RendListObject;
	
	//Custemservice-----------------------
	public UIRadioBtn _BugBtn;
	public UIRadioBtn _JuBao;
	public UIRadioBtn _JianYi;
	public UIRadioBtn _QiTa;
	
	public UITextField _ServiceTextField;
	
	public UIButton _sendCustemService;
	/// <summary>
	/// Category picked by the four service radio buttons; sendCustemServiceDelegate turns it into
	/// cbType and the title.
	/// </summary>
	private int sendType;
	
	public SimpleSprite _emailBg;
	
	private void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{	
		// The collections are created here rather than at declaration, so every handler wired
		// below finds them ready.
		deleteAllQueue = new Queue();
		emailDataList = new ArrayList();
		emailCache = new ArrayList();
		enailDeleteDataList = new ArrayList();
		emailDeleteCache = new ArrayList();
		
		m_pStateMachine  = new StateMachine<Email>(this);
		
		// The entity id set here is the main command id that CmdToServer sends under.
		SetID((int)_MDM_.MDM_GR_EMAIL);
		
		m_pStateMachine.SetGlobalStateState(Email_Global.Instance());
			
		m_pStateMachine.SetCurrentState(Email_Idle.Instance());
		

		// Registered only after the state machine exists, since HandleMessage forwards straight to
		// it.
		EntityManager.Instance().RegisterEntity(this);
		
		_primyEmailButton.SetValueChangedDelegate(primyEmailDelegate);
		
		_BugBtn.SetValueChangedDelegate(BugBtnDelegate);
		_JuBao.SetValueChangedDelegate(JuBaoDelegate);
		_JianYi.SetValueChangedDelegate(JianYiDelegate);
		_QiTa.SetValueChangedDelegate(QiTaDelegate);
		
		_sendCustemService.SetValueChangedDelegate(sendCustemServiceDelegate);
		
		// A positive dwEmail in the logged-in user's data starts the pulsing mail icon; otherwise
		// the icon is hidden.
		if(GameDatas.tServerUserData.c_gr_l.dwEmail > 0)
		{
			BeginInvokeEmail();
		}
		else
		{
			CanelInvokeEmail();
		}
	}
	
	/// <summary>
	/// Target of the InvokeRepeating in ViewLookUpdate, so the fight-report button pulses once a
	/// second while a mail with a battle is open.
	/// </summary>
	void IvokeFightSytemBtn()
	{
		StateAnim();
	}
	
	/// <summary>
	/// Scales the button from 0.5 to 0.9 with an elastic ease, passing doAnim as the finish
	/// callback that stops the animation.
	/// </summary>
	public void StateAnim()
	{
		AnimateScale.Do(_FightSytemBtn.gameObject,EZAnimation.ANIM_MODE.FromTo,
						new Vector3(0.5f,0.5f,0.5f),new Vector3(0.9f,0.9f,0.9f),
						EZAnimation.elasticOut,
						1.0f, 0.001f,
						null,
						doAnim);
	}
	
	void doAnim(EZAnimation anim)
	{
		anim.Stop();
	}
	
	
	/// <summary>
	/// Shows the list actions (write, reply, save, delete, delete all) with their handlers, and
	/// hides the fight, send and cancel buttons; ViewUpdate calls it on every redraw.
	/// </summary>
	public void initDelegate()
	{
		_FightSytemBtn.SetValueChangedDelegate(FightSystemDelegate);
		_FightSytemBtn.Hide(true);
		
		_WriteEmailBtn.SetValueChangedDelegate(writeEmailDel);
		_WriteEmailBtn.Hide(false);
		
		_ReSendEmailBtn.SetValueChangedDelegate(reSendEmailDel);
		_ReSendEmailBtn.Hide(false);
		
		_SaveEmailBtn.SetValueChangedDelegate(saveEmailDel);
		_SaveEmailBtn.Hide(false);
		
		_deleteEmailBtn.SetValueChangedDelegate(deleteEmailDel);
		_deleteEmailBtn.Hide(false);
		
		_deleteAllEmailBtn.SetValueChangedDelegate(deleteAllEmailDel);
		_deleteAllEmailBtn.Hide(false);
		
		_FaSongEmail.Hide(true);
		_FaSongEmail.SetValueChangedDelegate(FaSongEmailDel);
		
		_FaSongCancel.Hide(true);
		_FaSongCancel.SetValueChangedDelegate(FaSongCanelDel);
	}
	
	/// <summary>
	/// The reverse of initDelegate for the list actions: their handlers are removed and they are
	/// hidden, so none can fire. The fight button keeps its handler but stays hidden.
	/// </summary>
	public void ReInitDelegate()
	{
		_FightSytemBtn.SetValueChangedDelegate(FightSystemDelegate);
		_FightSytemBtn.Hide(true);
		
		_WriteEmailBtn.RemoveValueChangedDelegate(writeEmailDel);
		_WriteEmailBtn.Hide(true);
		
		_ReSendEmailBtn.RemoveValueChangedDelegate(reSendEmailDel);
		_ReSendEmailBtn.Hide(true);
		
		_SaveEmailBtn.RemoveValueChangedDelegate(saveEmailDel);
		_SaveEmailBtn.Hide(true);
		
		_deleteEmailBtn.RemoveValueChangedDelegate(deleteEmailDel);
		_deleteEmailBtn.Hide(true);
		
		_deleteAllEmailBtn.RemoveValueChangedDelegate(deleteAllEmailDel);
		_deleteAllEmailBtn.Hide(true);

		_FaSongEmail.Hide(true);
		_FaSongEmail.RemoveValueChangedDelegate(FaSongEmailDel);
		
		_FaSongCancel.Hide(true);
		_FaSongCancel.RemoveValueChangedDelegate(FaSongCanelDel);
	}
	
	/// <summary>
	/// Sets the panels for leaving mail to watch a battle report: both battle types bring in the
	/// same panel and dismiss the mail panels. If warType matches neither case, the four arrays
	/// keep their previous values and the maps are built from those.
	/// </summary>
	public void initNavigationArray()
	{
		switch(Zhengzhan.warType)
		{
		case WarType.Email_See_ChiBiTeam:
			BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.JCzdz};
			DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
			BringInBackPgk = new int[]{(int)UI_PANEL_MGR_TYPE.JCzdz};
			DissMissBackPgk = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
			break;
			
		case WarType.Email_See_GongCheng:
			BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.JCzdz};
			DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
			BringInBackPgk = new int[]{(int)UI_PANEL_MGR_TYPE.JCzdz};
			DissMissBackPgk = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
			break;
		}
		
		// Each map holds one entry, under key 0, and that is what ViewNavigation receives.
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		
		_BringInBack = new Dictionary<int, int[]>();
		_BringInBack.Add(0,BringInBackPgk);
		
		_DissMissBack = new Dictionary<int, int[]>();
		_DissMissBack.Add(0,DissMissBackPgk);
	}
	
	/// <summary>
	/// Plays the report attached to the open mail. cbType picks the war type, initNavigationArray
	/// sets the panels, IsLookFightInfo is raised, and the report is requested by battle id through
	/// ClientToServer rather than CmdToServer. The screen is then locked.
	/// </summary>
	public void FightSystemDelegate(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.ShangDian);
		
		Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&邮件Id : " + cmd_gr_EmailInfoData.dwEmailID + " 战报ID : " + cmd_gr_EmailInfoData.dwBattleId + " 战报类型 : " + cmd_gr_EmailInfoData.cbType);
		
		int battleId = (int)cmd_gr_EmailInfoData.dwBattleId;
		int battleType = cmd_gr_EmailInfoData.cbType;
		
		// Any cbType other than 1 or 2 leaves Zhengzhan.warType as it was.
		switch(battleType)
		{
		case 1:
			Zhengzhan.warType = WarType.Email_See_ChiBiTeam;
			break;
		case 2:
			Zhengzhan.warType = WarType.Email_See_GongCheng;
			break;
		}
		
		initNavigationArray();
		
		// a recorded fight: its result is shown, not applied
		FightFactoryMgr.IsLookFightInfo = true;
		ClientToServer.m_instance.CmdToServer(ID(),(int)SUB_GR_.SUB_GR_ZHANBAO,battleId);
		
		base.openScreenLock();
	}
	
	public void FaSongEmailDel(IUIObject obj)
	{
		// Data was set by writeEmailDel (1) or reSendEmailDel (0), and tells whether the write
		// panel or the reply panel is being sent.
		int type = (int)((IEZDragDrop)obj).Data;
		
		UpdataeGameAudio(MUSIC.ShangDian);
		
		int owneId = (int)GameDatas.tServerUserData.c_gr_l.dwUserID;
		switch(type)
		{
		case 0:			
			// Text is passed through SplictTalk first. An empty result shows a dialog and sends
			// nothing.
			string sendText = splitTalk._instance.SplictTalk(_ReSendInfoText.Text);
			if(sendText == string.Empty)
			{
				dialogue(100,"请填写您要回复的文本.");
				return;
			}
			SendEmailType = 0;
			cmd_gr_emailsend.dwSendID = (uint)owneId;
			Debug.LogWarning(_ReSendUserText.Text);
			// reSendEmailDel built the receiver text as this prefix plus the name, so the name is
			// whatever follows it. For "[#9a5624]abc", the 9-character prefix is cut and "abc"
			// remains. A text shorter than the prefix makes Substring throw.
			string stringtanTou = "[#9a5624]";
			string str = _ReSendUserText.Text;
			string m_userName = str.Substring( stringtanTou.Length,str.Length - stringtanTou.Length);
			Debug.LogWarning("userName " +  m_userName);
			cmd_gr_emailsend.szPlayerName = System.Text.Encoding.Unicode.GetBytes(m_userName);
			cmd_gr_emailsend.cbType = (byte)0x00;
			cmd_gr_emailsend.cbState = (byte)0x00;
			cmd_gr_emailsend.bRevcType = (byte)0x00;
			// A reply keeps the link flag of the mail being answered.
			cmd_gr_emailsend.dwLinkFlag = cmd_gr_EmailInfoData.dwLinkFlag;
			// The reply title is built from the receiver's name; the user types only the body.
			cmd_gr_emailsend.szTitle = System.Text.Encoding.Unicode.GetBytes("来自" + m_userName + "的邮件.");
			cmd_gr_emailsend.szContent = System.Text.Encoding.Unicode.GetBytes(sendText);
			cmd_gr_emailsend.cbStatus = (byte)0x00;
			
			CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_SEND);
			
			break;
			
		// A new mail needs a receiver and a title; an empty body is allowed.
		case 1:
			SendEmailType = 1;
			string m_recvUser = splitTalk._instance.SplictTalk(_WriteEmailRecv.Text);
			string m_Title = splitTalk._instance.SplictTalk(_WriteEmailTitleText.Text);
			string m_text = splitTalk._instance.SplictTalk(_WriteEmailText.Text);
			
			Debug.LogError(" _WriteEmailText " + m_text);
			
			if(m_recvUser == string.Empty)
			{
				dialogue(100,"接收用户不能为空.");
				return;
			}
			
			if(m_Title == string.Empty)
			{
				dialogue(100,"邮件标题不能为空.");
				return;
			}
			cmd_gr_emailsend.dwSendID = (uint)owneId;
			cmd_gr_emailsend.szPlayerName = System.Text.Encoding.Unicode.GetBytes(m_recvUser);
			cmd_gr_emailsend.cbType = (byte)0x00;
			cmd_gr_emailsend.cbState = (byte)0x00;
			cmd_gr_emailsend.bRevcType = (byte)0x00;
			cmd_gr_emailsend.dwLinkFlag = (uint)10759;
			cmd_gr_emailsend.szTitle = System.Text.Encoding.Unicode.GetBytes(m_Title);
			cmd_gr_emailsend.szContent = System.Text.Encoding.Unicode.GetBytes(m_text);
			cmd_gr_emailsend.cbStatus = (byte)0x00;
			
			CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_SEND);
			
			break;
		}
	}
	
	/// <summary>
	/// Cancel button. Data 0 leaves the reply panel and 1 leaves the write panel; either way the
	/// view returns to the mail, the list actions come back, send and cancel are hidden, and every
	/// reply and write field is cleared.
	/// </summary>
	public void FaSongCanelDel(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.ShangDian);
		
		int type = (int)((IEZDragDrop)obj).Data;
		
		FaSongCanelNavigation(type);
		
		// Close runs before open, so the panel being left is gone before the mail view is brought
		// in.
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
		
		_WriteEmailBtn.Hide(false);
		_ReSendEmailBtn.Hide(false);
		_SaveEmailBtn.Hide(false);
		_deleteEmailBtn.Hide(false);
		_deleteAllEmailBtn.Hide(false);
		
		_FaSongEmail.Hide(true);

		_FaSongCancel.Hide(true);
		
		_WriteEmailRecv.Text = string.Empty;
		if(_WriteEmailTitleText != null)
		{
		_WriteEmailTitleText.Text = string.Empty;
		}
		_WriteEmailText.Text = string.Empty;
		
		_ReSendUserText.Text = string.Empty;
		_ReSendInfoText.Text = string.Empty;
		
		_NameFiled.Text = string.Empty;
		_WriteTtitleFiled.Text = string.Empty;
		_WriteInfoField.Text = string.Empty;
		_SendWriteFiled.Text = string.Empty;
	}
	
	/// <summary>
	/// Both types bring the mail view back: type 0 dismisses the reply panel, type 1 the write
	/// panel. Any other value leaves the previous _BringIn and _DissMiss in place for the calls
	/// that follow.
	/// </summary>
	public void FaSongCanelNavigation(int type)
	{
		UpdataeGameAudio(MUSIC.ShangDian);
		switch(type)
		{
		case 0:
			BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty};
			DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty};
			
			_BringIn = new Dictionary<int, int[]>();
			_BringIn.Add(0,BringInPkg);
			
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			break;
		case 1:
			BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty};
			DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.simBeauty};
			
			_BringIn = new Dictionary<int, int[]>();
			_BringIn.Add(0,BringInPkg);
			
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			break;
		}
	}
	
	//write
	public void writeEmailDel(IUIObject obj)
	{
		// Opens the write panel. The list actions are hidden, and send and cancel are tagged with
		// Data 1 so their handlers take the write path.
		UpdataeGameAudio(MUSIC.ShangDian);
		weriteEmailNavigation();
		
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
		
		_WriteEmailBtn.Hide(true);
		_ReSendEmailBtn.Hide(true);
		_SaveEmailBtn.Hide(true);
		_deleteEmailBtn.Hide(true);
		_deleteAllEmailBtn.Hide(true);
		
		_FaSongEmail.Hide(false);
		_FaSongEmail.Data = 1;
		
		_FaSongCancel.Hide(false);
		_FaSongCancel.Data = 1;
		
		// The panel's list is emptied and its single item added again, and the fields are cleared,
		// so each new mail starts blank.
		_WriteList.ClearList(false);
		_WriteList.AddItem(_WriteListObject);
		_WriteEmailRecv.Text = string.Empty;
		_WriteEmailTitleText.Text = string.Empty;
		_WriteEmailText.Text = string.Empty;
	}
	
	/// <summary>
	/// Brings in the write panel and dismisses the mail view and the reply panel.
	/// </summary>
	public void weriteEmailNavigation()
	{
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.simBeauty};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
	}
	
	//resend
	public void reSendEmailDel(IUIObject obj)
	{
		// Opens the reply panel for the open mail, or shows a dialog when none is open (dwEmailID
		// 0). Send and cancel get Data 0 for the reply path.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		if(cmd_gr_EmailInfoData.dwEmailID == 0)
		{
			dialogue(100,"没有可以回复的邮件,请选择一个邮件.");
			return;
		}
		
		reSendEmailNavigation();
		
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
		
		_WriteEmailBtn.Hide(true);
		_ReSendEmailBtn.Hide(true);
		_SaveEmailBtn.Hide(true);
		_deleteEmailBtn.Hide(true);
		_deleteAllEmailBtn.Hide(true);
		
		_FaSongEmail.Hide(false);
		_FaSongEmail.Data = 0;
		
		_FaSongCancel.Hide(false);
		_FaSongCancel.Data = 0;
		
		
		_RendSendList.ClearList(false);
		_RendSendList.AddItem(_RendListObject);
		
		Debug.Log("aaaa  " + cmd_gr_EmailInfoData.cbState);
		
		// Both branches give the same receiver text: the sender's name decoded from UTF-16 behind
		// the prefix that FaSongEmailDel cuts off.
		if(cmd_gr_EmailInfoData.cbState == (byte)READ_TYPE.READTYPE_DELETE)
		{
			_ReSendUserText.Text = "[#9a5624]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szPlayerName));
		}
		else
		{
			_ReSendUserText.Text = "[#9a5624]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szPlayerName));
		}
		
		_ReSendInfoText.Text = "[#9a5624]";
	}
	
	/// <summary>
	/// Brings in the reply panel and dismisses the mail view and the write panel.
	/// </summary>
	public void reSendEmailNavigation()
	{
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
	}
	
	/// <summary>
	/// Marks the open mail as saved: the state request and the local copy both get READTYPE_SAVE
	/// before sending. With no mail open (id 0) it does nothing.
	/// </summary>
	public void saveEmailDel(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.ShangDian);
		
		if(cmd_gr_EmailInfoData.dwEmailID == 0)
		{
			return;
		}
		
		cmd_gr_emailstate.dwEmailID = cmd_gr_EmailInfoData.dwEmailID;
		cmd_gr_emailstate.cbState = (byte) READ_TYPE.READTYPE_SAVE;
		
		cmd_gr_EmailInfoData.cbState = (byte) READ_TYPE.READTYPE_SAVE;
		
		CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE);
	}
	
	/// <summary>
	/// Redraws the whole list for the current tab.
	/// </summary>
	public void ViewUpdate_EmailSaveMgr()
	{
		ViewUpdate();
	}
	
	public void ViewUpdate_EmailMgrSave()
	{
		
	}
	
	//deleteEmail
	public void deleteEmailDel(IUIObject obj)
	{
		// Delete-one only prepares cmd_gr_emailstate and opens the confirm dialog. The request
		// goes out in deleteEnterEmail, so the struct must not change between the two. The type is
		// set to ONE before the id check, so it changes even when no mail is open.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		_EmailDeleteType = EMAIL_DELETE_TYPE.ONE;
		
		if(cmd_gr_EmailInfoData.dwEmailID == 0)
		{
			return;
		}
		
		cmd_gr_emailstate.dwEmailID = cmd_gr_EmailInfoData.dwEmailID;
		cmd_gr_emailstate.cbState = (byte) READ_TYPE.READTYPE_DELETE;
		
		cmd_gr_EmailInfoData.cbState = (byte) READ_TYPE.READTYPE_DELETE;
		
		// The shared dialog's button is pointed at deleteEnterEmail here and in deleteAllEmailDel.
		_ShowDiaEnterButton.SetValueChangedDelegate(deleteEnterEmail);
		_ShowDiaText.Text = "[#ff0000]是否删除邮件,删除不可恢复";
		
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.threeshowDiaPanl};
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		ViewNavigation(NAVIGATION_MESSAGE.open,_DissMiss);
	}
	
	public void deleteEnterEmail(IUIObject obj)
	{
		// Confirm handler. ONE sends the state request already prepared. ALL sends a delete for
		// each cached mail that matches the current tab, with filters mirroring ViewUpdate (the
		// user tab skips saved mails). The open mail is then cleared and the dialog panel toggled.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		switch(_EmailDeleteType)
		{
		case EMAIL_DELETE_TYPE.ONE:
			CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE);
			break;
			
		case EMAIL_DELETE_TYPE.ALL:
			// Tabs 8 and 5 match no inner case, so delete all sends nothing there.
			foreach(CMD_GR_EmailListInfo temp in emailCache)
			{
				switch(emailRadioType)
				{
				case 9: //all
					deleteAllEmailItem((int)temp.dwEmailID);
					break;
				case 1://system
					if(temp.cbListType == 1)
					{
						deleteAllEmailItem((int)temp.dwEmailID);
					}
					break;
					
				case 0://user
					if(temp.cbListType == (int)READ_TYPE.BYTE_0 && temp.cbState != (int) READ_TYPE.READTYPE_SAVE)
					{
						deleteAllEmailItem((int)temp.dwEmailID);
					}
					break;
				case 7://save
					if(temp.cbState == (int) READ_TYPE.READTYPE_SAVE)
					{
						deleteAllEmailItem((int)temp.dwEmailID);
					}
					break;
				}
			}
			break;
		}
		
		// Clearing the id means reply, save and delete now refuse until another mail is opened.
		cmd_gr_EmailInfoData.dwEmailID = 0;
		_UserText.Text = string.Empty;
		_LookInfo.Text = string.Empty;
		_lookTime.Text = string.Empty;
		_FightSytemBtn.Hide(true);
		
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.threeshowDiaPanl};
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		ViewNavigation(NAVIGATION_MESSAGE.openOrClose,_DissMiss);
	}
	
	public void deleteLookDelegate(IUIObject obj)
	{
		// Row click in the deleted tab. The row's Data is the mail id; 0 is ignored, and an id
		// missing from enailDeleteDataList does nothing.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		UIListItem temp = (UIListItem)obj;
		int id = (int)temp.Data;
		
		if(id == 0)
		{
			return;
		}
		
		for(int i = 0;i < enailDeleteDataList.Count;i++)
		{
			if((int)((CMD_GR_EmailInfoData)enailDeleteDataList[i]).dwEmailID == id)
			{
				Debug.Log("################################################## ");
				cmd_gr_EmailInfoData = (CMD_GR_EmailInfoData)enailDeleteDataList[i];
				
				// A body whose szPlayerName byte array is empty is requested from the server; any
				// other is shown at once through ViewDeleteUpdateSave.
				if(cmd_gr_EmailInfoData.szPlayerName.Length == 0)//---if the email was not looked at
				{
					cmd_gr_emailinfo.dwEmailID = (uint)id;
					cmd_gr_emailstate.dwEmailID = (uint)id;
					
					CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_INFO);
					Debug.Log("这个邮件没有查看过");
				}
				else
				{
					ViewDeleteUpdateSave();
				}
				
				return;
			}
		}
	}
	
	public void ViewDeleteUpdate()
	{
		// Applies a delete of cmd_gr_emailstate.dwEmailID. The list entry and its row are removed
		// and the view text cleared; if the body is in emailDataList, it is moved from there into
		// TBL_PlyMail. Both loops stop at the first match.
		lock(this)
		{
			for(int i = 0;i < emailCache.Count;i++)
			{
				CMD_GR_EmailListInfo tempEmailCache = (CMD_GR_EmailListInfo)emailCache[i];
				if(tempEmailCache.dwEmailID == cmd_gr_emailstate.dwEmailID)
				{
					//删除缓存邮件
					emailCache.RemoveAt(i);
					
					//删除显示的
					_emailScrollList.RemoveItem(EmailRow(cmd_gr_emailstate.dwEmailID), true);
					
					//删除查看面板
					_UserText.Text = string.Empty;
					_LookInfo.Text = string.Empty;
					
					for(int j = 0;j < emailDataList.Count;j++)
					{	
						CMD_GR_EmailInfoData tempEmailInfo = (CMD_GR_EmailInfoData)emailDataList[j];
						
						Debug.Log("需要插入数据了" + tempEmailInfo.dwEmailID + " " + cmd_gr_emailstate.dwEmailID);
						
						if(tempEmailInfo.dwEmailID == cmd_gr_emailstate.dwEmailID)
						{
							cmd_gr_EmailInfoData = (CMD_GR_EmailInfoData)emailDataList[j];
							emailDataList.RemoveAt(j);
							
							uint emailId = cmd_gr_EmailInfoData.dwEmailID;
							uint sendId = cmd_gr_EmailInfoData.dwSendID;
							SaveDeletedEmail(tempEmailCache, cmd_gr_EmailInfoData);
							break;
						}
					}
					
					break;
				}
			}
		}
	}
	
	//after look email return to the email view
	public void ViewDeleteUpdateSave()
	{
		// Shows the selected deleted mail in the view panel and hides reply for cbType 1.
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
		
		_UserText.Text = System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szPlayerName);
		_LookInfo.Text = System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szContent);
		
		_LookScrollist.ClearList(false);
		_LookScrollist.AddItem(_LookScrollItem);
		
		if(cmd_gr_EmailInfoData.cbType == 1)	
		{
			_ReSendEmailBtn.Hide(true);
		}
		else  
		{
			_ReSendEmailBtn.Hide(false);
		}
		
		// The read sprite is set on row i for the match. This works because emailDeleteCache and
		// the rows were built together, in order, from the table.
		for(int i = 0;i < emailDeleteCache.Count;i++)
		{
			CMD_GR_EmailListInfo temp = (CMD_GR_EmailListInfo)emailDeleteCache[i];
			
			if(temp.dwEmailID == cmd_gr_emailstate.dwEmailID)
			{
				UIListItemContainer emailTemp = (UIListItemContainer)_emailScrollList.GetItem(i);
				EmailItem tempItem = emailTemp.GetComponent<EmailItem>();
				
				temp.cbState = cmd_gr_emailstate.cbState;
				
				bool isTrue = false;
				if(temp.cbState != (byte)READ_TYPE.BYTE_0)//read the email
				{
					isTrue = true;
				}
				
				tempItem.SetSpriteState(isTrue);
			}
		}
	}
	
	public void deleteAllEmailDel(IUIObject obj)
	{
		// Sets ALL and opens the confirm dialog. An empty list opens nothing, but the type has
		// still been set.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		_EmailDeleteType = EMAIL_DELETE_TYPE.ALL;
		
		if(_emailScrollList.Count == 0)
		{
			return;
		}
		
		_ShowDiaEnterButton.SetValueChangedDelegate(deleteEnterEmail);
		_ShowDiaText.Text = "[#ff0000]是否删除全部邮件,删除不可恢复";
		
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.threeshowDiaPanl};
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		ViewNavigation(NAVIGATION_MESSAGE.open,_DissMiss);
	}
	
	public void ViewUpdate_EmailAllDelete()
	{
		// Handles one deleted mail per call, taking ids in the order deleteAllEmailItem sent them.
		// An empty queue makes Dequeue throw.
		int id = (int)deleteAllQueue.Dequeue();
		
		for(int i = 0;i < emailCache.Count;i++)
		{
			CMD_GR_EmailListInfo temp = (CMD_GR_EmailListInfo)emailCache[i];
			
			if((int)temp.dwEmailID == id)
			{
				emailCache.RemoveAt(i);
				
				// The row is found by the mail id held in its button, not by the index in
				// emailCache.
				_emailScrollList.RemoveItem(EmailRow((uint)id), true);
				
				
				_UserText.Text = string.Empty;
				_LookInfo.Text = string.Empty;
				
				Debug.Log("emeilId  " + id + " " + emailDataList.Count);
				
				// This first pass only checks whether a body exists; the second pass removes the
				// body and stores it.
				bool isContant = false;
				for(int j = 0;j < emailDataList.Count;j++)
				{
					CMD_GR_EmailInfoData templ = (CMD_GR_EmailInfoData)emailDataList[j];
					if((long)templ.dwEmailID == id)
					{
						isContant = true;
					}
				}
				
				if(isContant)
				{
					for(int j = 0;j < emailDataList.Count;j++)
					{	
						CMD_GR_EmailInfoData templ = (CMD_GR_EmailInfoData)emailDataList[j];
						
						if((long)templ.dwEmailID == id)
						{
							emailDataList.RemoveAt(j);
							cmd_gr_EmailInfoData = templ;
							
							uint emailId = cmd_gr_EmailInfoData.dwEmailID;
							uint sendId = cmd_gr_EmailInfoData.dwSendID;
							SaveDeletedEmail(temp, cmd_gr_EmailInfoData);
							
							break;
						}
					}
				}
				break;
			}
		}
	}
	
	public void ViewUpdate_EmailAllDeleteSave()
	{
	}
	
	// The row of this mail in the tab shown (each row's button holds its mail's id).
	int EmailRow(uint emailId)
	{
		// Linear search over the shown rows; each row is matched through ItemButton.Data as set by
		// SetButtonDel. Returns -1 when no row holds the id.
		for(int i = 0;i < _emailScrollList.Count;i++)
		{
			if((int)((UIListItemContainer)_emailScrollList.GetItem(i)).GetComponent<EmailItem>().ItemButton.Data == (int)emailId)
			{
				return i;
			}
		}
		return -1;
	}
	
	// A deleted mail that was read is kept in TBL_PlyMail, which the deleted tab (case 8 of ViewUpdate) lists.
	void SaveDeletedEmail(CMD_GR_EmailListInfo listInfo, CMD_GR_EmailInfoData info)
	{
		// Writes one row with named parameters. Strings are decoded from UTF-16 and passed through
		// GameTools.CstringZero; title and send time come from the list entry, the rest from the
		// body. Nothing checks for an existing row with the same PId.
		Mono.Data.Sqlite.SqliteCommand command = ClientSqllite.db.SqlConnection().CreateCommand();
		command.CommandText = "INSERT INTO TBL_PlyMail (PId, SendId, szPlayerName, Title, Content, Type, State, SendType, LinkFlag, Status, SendTime)"
			+ " VALUES (@PId, @SendId, @Name, @Title, @Content, @Type, @State, @SendType, @LinkFlag, @Status, @SendTime)";
		command.Parameters.AddWithValue("@PId", (long)info.dwEmailID);
		command.Parameters.AddWithValue("@SendId", (long)info.dwSendID);
		command.Parameters.AddWithValue("@Name", GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(info.szPlayerName)));
		command.Parameters.AddWithValue("@Title", GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(listInfo.szTitle)));
		command.Parameters.AddWithValue("@Content", GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(info.szContent)));
		command.Parameters.AddWithValue("@Type", (int)info.cbType);
		command.Parameters.AddWithValue("@State", (int)info.cbState);
		command.Parameters.AddWithValue("@SendType", (int)info.bRevcType);
		command.Parameters.AddWithValue("@LinkFlag", (long)info.dwLinkFlag);
		command.Parameters.AddWithValue("@Status", (int)info.cbStatus);
		command.Parameters.AddWithValue("@SendTime", GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(listInfo.szSendTime)));
		command.ExecuteNonQuery();
	}
	
	public void deleteAllEmailItem(int id)
	{
		// The request and the open mail's local copy both get the delete state.
		cmd_gr_emailstate.dwEmailID = (uint)id;
		cmd_gr_emailstate.cbState = (byte) READ_TYPE.READTYPE_DELETE;
		
		cmd_gr_EmailInfoData.cbState = (byte) READ_TYPE.READTYPE_DELETE;
		
		// The id is queued before sending so that ViewUpdate_EmailAllDelete can take ids in send
		// order.
		deleteAllQueue.Enqueue(id);
		
		CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE);
	}
	
	//the Radio emails
	public void radioAllEmails(IUIObject obj)
	{
		// Each tab handler acts only for the button turning on (Value true). It closes the detail
		// panels, sets emailRadioType and asks for the emails panel to be updated.
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initRadioEmailNvigation();
			
			emailRadioType = 9;
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	public void radioSystemEmails(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initRadioEmailNvigation();
			
			emailRadioType = 1;
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	public void radioUserEmails(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initRadioEmailNvigation();
			
			emailRadioType = 0;
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	public void radioSaveEmails(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			UpdataeGameAudio(MUSIC.ShangDian);
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initRadioEmailNvigation();
			
			emailRadioType = 7;

			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	/// <summary>
	/// Tab 8 lists rows from TBL_PlyMail instead of emailCache.
	/// </summary>
	public void radioDeleteEmails(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initRadioEmailNvigation();
			
			emailRadioType = 8;
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	public void radioCusterSericeEmails(IUIObject obj)
	{
		// Also switches the radio group to the service page and sets the service navigation; tab 5
		// makes ViewUpdate bring in the service panels instead of listing mails.
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			ViewInitRadio(NAVIGATION_MESSAGE.ONE,PANEL_MGR_TYPE.clusterSericeMouth);
			
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initCstemSericeEmailNvigation();
			
			emailRadioType = 5;
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel});
		}
	}
	
	public void radioForServiceNavigation(IUIObject obj)
	{
		// Returns from a service page to the service panels without changing emailRadioType.
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			UpdataeGameAudio(MUSIC.ShangDian);
			GameTools.DoAnimation(btn.gameObject,1.0f,0.0f);
			
			initBackCstemSericeEmailNvigation();
		}
	}
	
	//primy email delegate
	public void primyEmailDelegate(IUIObject obj)
	{
		// Entry button: resets to the all tab and empties emailCache so stale entries are not
		// shown. It then sets the entry navigation and requests the list.
		UpdataeGameAudio(MUSIC.ShangDian);
		
		emailRadioType = 9;
		emailCache.Clear();
		
		initprimyEmailNavigationArray();
		
		CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_LIST);
	}
	
	public void ViewUpdate()
	{
		// Rebuilds the list for emailRadioType. It stops the mail icon pulse, clears the open
		// mail, empties the rows and re-arms the list actions. The list is scrolled to the top at
		// the end.
		CanelInvokeEmail();
		
		cmd_gr_EmailInfoData.dwEmailID = 0;
		_UserText.Text = string.Empty;
		_LookInfo.Text = string.Empty;
		
		_emailScrollList.ClearList(true);
		
		int tempNum = 0;
		
		tempNum = (int)GameDatas.tServerUserData.c_gr_l.dwEmail;

		initDelegate();
		
		Debug.Log(" emailRadioType " + emailRadioType);
		
		switch(emailRadioType)
		{
		case 8:
			Debug.Log("删除邮件DELETEDELETEDELETEDELETEDELETE");
			// Each table row yields a body in enailDeleteDataList, an entry in emailDeleteCache
			// and a scroll row, all at the same index.
			string sql = "SELECT * FROM TBL_PlyMail";
			Mono.Data.Sqlite.SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
			
			emailDeleteCache.Clear();
			enailDeleteDataList.Clear();
			while(reader.Read())
			{
				_emailScrollList.CreateItem(_emailListItem);
				UIListItemContainer UItemT = (UIListItemContainer)_emailScrollList.GetItem(_emailScrollList.Count - 1);
				EmailItem temp = UItemT.GetComponent<EmailItem>();
				
				CMD_GR_EmailListInfo SaveEmailCache = new CMD_GR_EmailListInfo();
				CMD_GR_EmailInfoData fuck = new CMD_GR_EmailInfoData();
				
				int PId = reader.GetInt32(reader.GetOrdinal("PId"));
				int SendId = reader.GetInt32(reader.GetOrdinal("SendId"));
				
				string name = reader.GetString(reader.GetOrdinal("szPlayerName"));
				string title = reader.GetString(reader.GetOrdinal("Title"));
				string content = reader.GetString(reader.GetOrdinal("Content"));
				byte type = (byte)reader.GetInt32(reader.GetOrdinal("Type"));
				byte state = (byte)reader.GetInt32(reader.GetOrdinal("State"));
				byte sendType = (byte)reader.GetInt32(reader.GetOrdinal("SendType"));
				int linkFlag = reader.GetInt32(reader.GetOrdinal("LinkFlag"));
				byte status = (byte)reader.GetInt32(reader.GetOrdinal("Status"));
				string date = reader.GetString(reader.GetOrdinal("SendTime"));
				
				fuck.dwEmailID = (uint)PId;
				fuck.dwSendID = 0;
				fuck.szPlayerName = System.Text.Encoding.Unicode.GetBytes(name);
				fuck.cbType = type;
				fuck.cbState = state;
				fuck.bRevcType = sendType;
				fuck.dwLinkFlag = (uint)linkFlag;
				fuck.szContent = System.Text.Encoding.Unicode.GetBytes(content);
				fuck.cbStatus = status; 
				enailDeleteDataList.Add(fuck);
				
				
				
				SaveEmailCache.dwEmailID = (uint)PId;
				Debug.Log("删除的邮件的ID号 " + SaveEmailCache.dwEmailID + " " + fuck.cbType);
				SaveEmailCache.cbListType = type;
				SaveEmailCache.szSendTime = System.Text.Encoding.Unicode.GetBytes(date);
				SaveEmailCache.szTitle = System.Text.Encoding.Unicode.GetBytes(title);
				SaveEmailCache.cbState = state;
				emailDeleteCache.Add(SaveEmailCache);
				
				bool isTrue = false;
				// Any nonzero stored state shows the read sprite.
				if(SaveEmailCache.cbState != 0)
				{
					isTrue = true;
				}
				temp.SetSpriteState(isTrue);
				temp.SetItemInfo(System.Text.Encoding.Unicode.GetString(SaveEmailCache.szTitle));
				temp.SetButtonDel(deleteLookDelegate,(int)SaveEmailCache.dwEmailID);
				temp.SetItemTime(System.Text.Encoding.Unicode.GetString(SaveEmailCache.szSendTime));
			}
			
			break;
			
		case 2:
		case 3:
		case 4:
		case 5:
			// Tabs 2 to 5 list no mails; they swap the mail panels for the service panels.
			BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.JBeauty,(int)UI_PANEL_MGR_TYPE.JjiaBeauty,(int)UI_PANEL_MGR_TYPE.emailControl};
			DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
			
			_BringIn = new Dictionary<int, int[]>();
			_BringIn.Add(0,BringInPkg);
			
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			
			UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.JBeauty});
			
			ViewNavigation(NAVIGATION_MESSAGE.openOrClose,_DissMiss);
			ViewNavigation(NAVIGATION_MESSAGE.open,_BringIn);
			break;
			
		}
		
		// For tabs 8 and 2 to 5 no case below matches, so no rows are added here.
		foreach(CMD_GR_EmailListInfo temp in emailCache)
		{
			
			switch(emailRadioType)
			{
			case 9:// all email
				_emailScrollList.CreateItem(_emailListItem);
				UIListItemContainer UItemT = (UIListItemContainer)_emailScrollList.GetItem(_emailScrollList.Count - 1);
				EmailItem temp2 = UItemT.GetComponent<EmailItem>();
				// This runs for every entry, so on the all tab the last entry in emailCache
				// decides whether reply is shown.
				if(temp.cbListType == 1)
				{
					_ReSendEmailBtn.Hide(true);
				}
				else  
				{
					_ReSendEmailBtn.Hide(false);
				}
				
				bool isOne = false;
				if(temp.cbState != 0)//read the email
				{
					isOne = true;
				}
				temp2.SetSpriteState(isOne);
				temp2.SetSelectSprite(false);
				temp2.SetItemInfo(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szTitle)));
				temp2.SetButtonDel(emailItemDel,(int)temp.dwEmailID);
				temp2.SetItemTime(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szSendTime)));
				
				break;
				
			case 1://系统邮件
				_ReSendEmailBtn.Hide(true);
				Debug.Log("type " + temp.cbListType + " " + temp.cbState);
				// Only system mails (list type 1) get rows here, and the fight button is shown as
				// soon as one exists.
				if(temp.cbListType == 1)
				{
					_FightSytemBtn.Hide(false);
					
					_emailScrollList.CreateItem(_emailListItem);
					UIListItemContainer UItemT1 = (UIListItemContainer)_emailScrollList.GetItem(_emailScrollList.Count - 1);
					EmailItem temp1 = UItemT1.GetComponent<EmailItem>();
					bool isTrue = false;
					// In the system tab, a saved mail shows the unread sprite.
					if(temp.cbState != 0 && temp.cbState != (byte)READ_TYPE.READTYPE_SAVE)
					{
						isTrue = true;
					}
					temp1.SetSpriteState(isTrue);
					temp1.SetSelectSprite(false);
					temp1.SetItemInfo(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szTitle)));
					temp1.SetButtonDel(emailItemDel,(int)temp.dwEmailID);
					temp1.SetItemTime(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szSendTime)));
				}
				
				break;
				
			case 0://my email
				_ReSendEmailBtn.Hide(false);
				// User tab: list type 0 and not saved. Saved mails appear only under tab 7.
				if(temp.cbListType == 0 && temp.cbState != (int) READ_TYPE.READTYPE_SAVE)
				{
					_emailScrollList.CreateItem(_emailListItem);
					UIListItemContainer UItemT2 = (UIListItemContainer)_emailScrollList.GetItem(_emailScrollList.Count - 1);
					EmailItem temp0 = UItemT2.GetComponent<EmailItem>();
					bool isTrue = false;
					if(temp.cbState != 0)//read the email
					{
						isTrue = true;
					}
					temp0.SetSpriteState(isTrue);
					temp0.SetSelectSprite(false);
					temp0.SetItemInfo(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szTitle)));
					temp0.SetButtonDel(emailItemDel,(int)temp.dwEmailID);
					temp0.SetItemTime(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szSendTime)));
				}
				
				break;
				
			case 7://save email
				// Save is hidden on the saved tab, since its mails are already saved.
				_SaveEmailBtn.Hide(true);
				if(temp.cbState == (int) READ_TYPE.READTYPE_SAVE)
				{
					_emailScrollList.CreateItem(_emailListItem);
					UIListItemContainer UItemT7 = (UIListItemContainer)_emailScrollList.GetItem(_emailScrollList.Count - 1);
					EmailItem temp7 = UItemT7.GetComponent<EmailItem>();
					bool isTrue = false;
					if(temp.cbState != 0)//read the email
					{
						isTrue = true;
					}
					temp7.SetSpriteState(isTrue);
					temp7.SetSelectSprite(false);
					temp7.SetItemInfo(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szTitle)));
					temp7.SetButtonDel(emailItemDel,(int)temp.dwEmailID);
					temp7.SetItemTime(GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(temp.szSendTime)));
				}
				
				break;
			}
		}
		
		_emailScrollList.ScrollListTo(0.0f);
		_emailScrollList.UpdateCamera();
	}
	
	public void ViewUpdateSave()
	{
		CanelInvokeEmail();
	}
	
	public void emailListItemDelegate()
	{
		
	}
	//search the right email from cmd_gr_EmailInfoData update
	public void ViewLookUpdate()
	{
		// Fills the view panel from cmd_gr_EmailInfoData. The matching cache entry then takes its
		// state from cmd_gr_emailstate, and the entry's index j is used as its row; a missing row
		// is skipped.
		_UserText.Text = "[#ff0000]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szPlayerName));
		_LookInfo.Text = "[#9a5624]" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szContent));
		
		_LookScrollist.ClearList(false);//查看面板的scrollist
		_LookScrollist.AddItem(_LookScrollItem);
		
		int i = 0;
		for(int j = 0;j < emailCache.Count;j++)
		{
			CMD_GR_EmailListInfo temp = (CMD_GR_EmailListInfo)emailCache[j];
			
			if(temp.dwEmailID == cmd_gr_emailstate.dwEmailID)
			{	
				Debug.LogWarning("状态 " + temp.cbState);
				UIListItemContainer emailTemp = (UIListItemContainer)_emailScrollList.GetItem(j);
				if(emailTemp == null)
				{
					continue;
				}
				EmailItem tempItem = emailTemp.GetComponent<EmailItem>();
				
				temp.cbState = cmd_gr_emailstate.cbState;
				
				bool isTrue = false;
				if(temp.cbState > (byte)READ_TYPE.BYTE_0)//read the email
				{
					isTrue = true;
				}
				tempItem.SetSpriteState(isTrue);
				
				_lookTime.Text = "[#ff0000]" + System.Text.Encoding.Unicode.GetString( temp.szSendTime);
			}
		}
		
		// A mail with a battle id shows the fight button and restarts its pulse. Cancelling first
		// keeps only one repeat running.
		if(cmd_gr_EmailInfoData.dwBattleId != 0)
		{
			_FightSytemBtn.Hide(false);
			CancelInvoke("IvokeFightSytemBtn");
			InvokeRepeating("IvokeFightSytemBtn",0.0f,1.0f);
		}
		else
		{
			_FightSytemBtn.Hide(true);
		}
		
		Debug.LogWarning(" cmd_gr_EmailInfoData.cbState " +  cmd_gr_EmailInfoData.cbState);
		
		// Reply is offered only in the user tab, and only for a state above BYTE_0.
		if(cmd_gr_EmailInfoData.cbState > (int)READ_TYPE.BYTE_0 && emailRadioType == 0)
		{
			_ReSendEmailBtn.Hide(false);
		}
		else
		{
			_ReSendEmailBtn.Hide(true);
		}
		
		Debug.Log(" emailRadioType " + emailRadioType);
		
		Debug.Log("更新查看");
	}
	
	public void ViewLoolUpdateSave()
	{
		Debug.Log("更新查看save");
	}
	
	public void ViewWriteUpdate()
	{
		// Clears the write panel's texts and the input fields behind them.
		_WriteEmailRecv.Text = string.Empty;
		_WriteEmailText.Text = string.Empty;
		_WriteEmailTitleText.Text = string.Empty;
		
		_NameFiled.Text = string.Empty;
		_WriteTtitleFiled.Text = string.Empty;
		_WriteInfoField.Text = string.Empty;
	}
	
	public void ViewWriteUpdateSave()
	{
		ViewWriteUpdate();
	}
	
	public void ViewReSendUpdate()
	{	
		// Clears the reply body and its input field; the receiver text is left.
		_ReSendInfoText.Text = string.Empty;
		
		_SendWriteFiled.Text = string.Empty;
	}
	
	public void ViewResendUpdateSave()
	{
		ViewReSendUpdate();
	}
	
	public void emailItemDel(IUIObject obj)
	{
		// Row click in a server-backed tab; the row's Data is the mail id.
		UIListItem temp = (UIListItem)obj;
		
		int id = (int)temp.Data;
		
		UpdataeGameAudio(MUSIC.ShangDian);
		
		//activated the select sprite
		for(int i = 0;i < _emailScrollList.Count;i++)
		{	
			UIListItemContainer UItemT = (UIListItemContainer)_emailScrollList.GetItem(i);
			EmailItem t = UItemT.GetComponent<EmailItem>();
			t.SetSelectSprite(false);
		}
		
		// The clicked item's parent carries the EmailItem component.
		EmailItem t1 = temp.transform.parent.GetComponent<EmailItem>();
		t1.SetSelectSprite(true);
		
		
		// A body already fetched is shown at once, and the view switches to the mail panel.
		for(int i = 0;i < emailDataList.Count;i++)
		{
			if((int)((CMD_GR_EmailInfoData)emailDataList[i]).dwEmailID == id)
			{
				Debug.Log("################################################## ");
				cmd_gr_EmailInfoData = (CMD_GR_EmailInfoData)emailDataList[i];
				
				ViewLookUpdate();
				
				BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty};
				DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty};
				
				_BringIn = new Dictionary<int, int[]>();
				_BringIn.Add(0,BringInPkg);
				
				_DissMiss = new Dictionary<int, int[]>();
				_DissMiss.Add(0,DissMissPkg);
				
				ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
				ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
				UpdataViewItem(NAVIGATION_MESSAGE.updataView,new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty});
				
				return ;
			}
		}
		
		// Otherwise the mail is marked read on the server and then its body is requested, state
		// first. Both requests use the same id.
		cmd_gr_emailinfo.dwEmailID = (uint)id;
		cmd_gr_emailstate.dwEmailID = (uint)id;
		cmd_gr_emailstate.cbState = (byte) READ_TYPE.READTYPE_READED;
		
		CmdToServer((int) SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE);
		CmdToServer((int) SUB_GR_.SUB_GR_EMAIL_INFO);
	}
	
	void Update () 
	{
		// Ticks the state machine once per frame.
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<Email> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage (Telegram telegram)
	{
		// Returns whatever the state machine returns for the telegram.
		return (m_pStateMachine.HandleMessage(telegram));
	}
	
	//send to the server
	public void CmdToServer(int s_g_e)
	{
		// Serializes the struct for the sub-command and wraps it in a SystemPackage with the game
		// state, this entity's id as main command, and the data size. Only the four sub-commands
		// below are handled; any other leaves sendData null, and reading its Length throws.
		int sub_gr = -1;
		byte[] sendData = null;
		
		switch(s_g_e)
		{
		case (int)SUB_GR_.SUB_GR_EMAIL_SEND://write email|| resend email
			sub_gr = (int)SUB_GR_.SUB_GR_EMAIL_SEND;
			
			sendData = GameTools.StructToBytes(cmd_gr_emailsend);
			break;
			
		case (int)SUB_GR_.SUB_GR_EMAIL_LIST://new list
			sub_gr = (int)SUB_GR_.SUB_GR_EMAIL_LIST;
			
			// The list request is built fresh each time and always asks for type 9.
			cmd_gr_emaillist = new CMD_GR_EmailList();
			cmd_gr_emaillist.cbListType = 9;
			
			sendData = GameTools.StructToBytes(cmd_gr_emaillist);
			break;
			
		case (int)SUB_GR_.SUB_GR_EMAIL_INFO://look email
			sub_gr = (int)SUB_GR_.SUB_GR_EMAIL_INFO;
			
			Debug.Log("获取邮件信息 &&&& " +cmd_gr_emailinfo.dwEmailID);
			sendData = GameTools.StructToBytes(cmd_gr_emailinfo);
			break;
			
		case (int)SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE://change state
			sub_gr = (int)SUB_GR_.SUB_GR_EMAIL_CHANGE_STATE;
			
			Debug.Log("cmd_gr_emailstate " + cmd_gr_emailstate.cbState);
			sendData = GameTools.StructToBytes(cmd_gr_emailstate);
			break;
		}
		
		SystemPackage tempStruct = new SystemPackage();
		
		tempStruct.state = GameDatas.sGameState;
		tempStruct.wMainCmdID = (ushort)ID();
		tempStruct.wSubCmdID = (ushort)sub_gr;
		tempStruct.wDataSize = (ushort)sendData.Length;
		tempStruct.dataObj = sendData;
		
		MessageDispatcher.Instance().DispatchMessage(0,ID(),1001,(int)MSG_SUB_.MSG_SUB_CLIENT_TO_SERVER,this,tempStruct,null);
	}
	
	//init radio nvs;
	public void initRadioEmailNvigation()
	{
		// Only the dismiss list is new. _BringIn reuses whatever BringInPkg was last set, and only
		// the close step runs.
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.erBeauty};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
	}
	
	//send back the 发送客服
	public void initBackCstemSericeEmailNvigation()
	{
		// Brings the service panels back and dismisses the service page opened from the radio
		// group.
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.JBeauty,(int)UI_PANEL_MGR_TYPE.JjiaBeauty,(int)UI_PANEL_MGR_TYPE.emailControl};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.konghuishouBeauty};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		
		ViewNavigation(NAVIGATION_MESSAGE.close,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.openAndClose,_BringIn);
	}
	
	public void initCstemSericeEmailNvigation()
	{
		// Only fills the arrays and maps; nothing here opens or closes panels.
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.JBeauty,(int)UI_PANEL_MGR_TYPE.JjiaBeauty,(int)UI_PANEL_MGR_TYPE.emailControl};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.erBeauty,(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.emailsPanel};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
	}
	
	public void initprimyEmailNavigationArray()
	{
		// Entry navigation: the emails panel comes in, the detail panels and the mail entry panel
		// go out, and BringInBack holds the entry panel.
		BringInPkg = new int[]{(int)UI_PANEL_MGR_TYPE.emailsPanel};
		DissMissPkg = new int[]{(int)UI_PANEL_MGR_TYPE.sanBeauty,(int)UI_PANEL_MGR_TYPE.simBeauty,(int)UI_PANEL_MGR_TYPE.email};
		
		BringInBackPgk = new int[]{(int)UI_PANEL_MGR_TYPE.email};
		
		_BringIn = new Dictionary<int, int[]>();
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss = new Dictionary<int, int[]>();
		_DissMiss.Add(0,DissMissPkg);
		
		_BringInBack = new Dictionary<int, int[]>();
		_BringInBack.Add(0,BringInBackPgk);
	}
	
	//-----------------------Custem service delegate--------------
	
	public void BugBtnDelegate(IUIObject obj)
	{
		// Each category radio records its type only when turned on, so the button being turned off
		// does not overwrite it.
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			Debug.LogWarning("Hit BUG ");
			sendType = (int)SEND_TYPE.Type_BUG;
		}
	}
	
	public void JuBaoDelegate(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			Debug.LogWarning("Hit 举报 ");
			sendType = (int)SEND_TYPE.Type_JUBAO;
		}
	}
	
	public void JianYiDelegate(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			Debug.LogWarning("Hit 建议 ");
			sendType = (int)SEND_TYPE.Type_JIANYI;
		}
	}
	
	public void QiTaDelegate(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		
		if(btn.Value)
		{
			Debug.LogWarning("Hit 其他 ");
			sendType = (int)SEND_TYPE.Type_QITA;
		}
	}
	
	public void UpdateCuestmService()
	{
		// Resets the service form: category QITA in sendType, the bug radio turned on, and the
		// text cleared.
		sendType = (int)SEND_TYPE.Type_QITA;
		
		_BugBtn.Value = true;
		
		_ServiceTextField.Text = string.Empty;
	}
	
	public void UpdateCuestmServiceSave()
	{
		_ServiceTextField.Text = string.Empty;
	}
	
	public void sendCustemServiceDelegate(IUIObject obj)
	{
		Debug.LogWarning("Hit 发送 ");
		
		// The cleaned text is written back to the field before the empty check, so the user sees
		// what will be sent.
		_ServiceTextField.Text = splitTalk._instance.SplictTalk(_ServiceTextField.Text);
		
		if(_ServiceTextField.Text == string.Empty)
		{
			dialogue(100,"邮件信息部能未空,请您填写邮件信息!");
			Debug.LogWarning("对不起邮件信息部能未空");
			return;
		}
		
		SendEmailType = 2;
		
		int owneId = (int)GameDatas.tServerUserData.c_gr_l.dwUserID;
		
		cmd_gr_emailsend.dwSendID = (uint)owneId;
		// The receiver name comes from the reply panel's text as it stands, prefix included.
		cmd_gr_emailsend.szPlayerName = System.Text.Encoding.Unicode.GetBytes(_ReSendUserText.Text);
		cmd_gr_emailsend.cbType = (byte)sendType;
		cmd_gr_emailsend.cbState = 0x00;
		// Service messages use receive type 1, while player mails use 0.
		cmd_gr_emailsend.bRevcType = (byte)1;
		cmd_gr_emailsend.dwLinkFlag = (uint)10769;
		
		string title = string.Empty;
		// The title follows sendType; a type matching no case leaves it empty.
		switch(sendType)
		{
		case (int)SEND_TYPE.Type_QITA:
			title = "客服其他";
			break;
			
		case (int)SEND_TYPE.Type_BUG:
			title = "客服BUG";
			break;
			
		case (int)SEND_TYPE.Type_JUBAO:
			title = "客服举报";
			break;
			
		case (int)SEND_TYPE.Type_JIANYI:
			title = "客服建议";
			break;
		}
		
		cmd_gr_emailsend.szTitle = System.Text.Encoding.Unicode.GetBytes(title);
		cmd_gr_emailsend.szContent = System.Text.Encoding.Unicode.GetBytes(_ServiceTextField.Text);
		cmd_gr_emailsend.cbStatus = 0x00;
		
		CmdToServer((int)SUB_GR_.SUB_GR_EMAIL_SEND);
	}
	
	public void CanelInvokeEmail()
	{
		// Stops the mail icon pulse and hides the icon.
		CancelInvoke("invokeAim");
		
		_emailBg.Hide(true);
	}
	
	public void BeginInvokeEmail()
	{
		_emailBg.Hide(false);
		
		// Cancelling before InvokeRepeating keeps a second call from stacking a second repeat.
		CancelInvoke("invokeAim");
		
		InvokeRepeating("invokeAim",0.0f,1.0f);
	}
	
	void invokeAim()
	{
		StateAnimTwo();
	}
	
	public void StateAnimTwo()
	{
		// Same scale pulse as StateAnim, applied to the mail icon, with doAnimTwo stopping it on
		// finish.
		AnimateScale.Do(_emailBg.gameObject,EZAnimation.ANIM_MODE.FromTo,
						new Vector3(0.5f,0.5f,0.5f),new Vector3(0.9f,0.9f,0.9f),
						EZAnimation.elasticOut,
						1.0f,0.001f,
						null,
						doAnimTwo);
	}
	
	void doAnimTwo(EZAnimation anim)
	{
		anim.Stop();
	}
}
