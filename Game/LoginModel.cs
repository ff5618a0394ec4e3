/*
 * Drives the login screen through a state machine. The login and register buttons validate their
 * input with InputCheck and, if the check passes, switch the machine to a send state. CmdToServer
 * (subcode 1 for login, 2 for register) or CmdTo360Server then packs a command struct into a
 * SystemPackage and hands it to MessageDispatcher. Every package carries the static sLogonState,
 * which Start builds from the inspector address and port. ChangeLoginFor360PlatForm must store its
 * struct before CmdTo360Server runs, and ReleaseLoginModel drops the UI references.
 */
using UnityEngine;
using System;
using System.Text;
using System.Text.RegularExpressions; 
[AddComponentMenu("Obleno/LogonModel")]
public class LoginModel : BaseGameEntity
{
    public int m_wSubCode;
    public string szLogonName;
    public string szLogonPwd;

    public string szRegName;
    public string szRegPass;


    public string ipaddress;    //IP
    public int port;            //端口
	//登录文本
	public SpriteText stLognAccounts;
	public SpriteText stLonPassWord;
    //注册文本
    public SpriteText stRegisterAccounts;
    public SpriteText stRegisterPassWord;
    //按钮
    public UIButton ubLogon;
    public UIButton ubRegister;
    //转换注消界面的按钮
    public UIBtnChangePanel RegNavigationBtn;
    public UIBtnChangePanel RegBackBtn;

    public UITextField _regNameField;
    public UITextField _regPwdField;
    /// <summary>
    /// Static and shared by every package this class sends; Start replaces it each time it runs, so
    /// it holds the address and port of the last LoginModel started.
    /// </summary>
    public static SoState sLogonState = new SoState();

    /// <summary>
    /// Matches 4 to 8 ASCII letters or digits and nothing else, so "ab12" passes while "ab_12" or
    /// "abc" fail.
    /// </summary>
    public Regex GameRegex = new Regex("^[A-Za-z0-9]{4,8}$");
    private StateMachine<LoginModel> m_pStateMachine;
    private CMD_GP_LogonByAccountsOn360Pt _cmd_GP_LogonByAccountsOn360Pt;
    void Start()
    {
        sLogonState = new SoState();
        sLogonState.ipaddress = ipaddress;
        sLogonState.port = port;
        sLogonState.throwException = false;
        m_pStateMachine = new StateMachine<LoginModel>(this);
        base.SetID(1);
        m_pStateMachine.SetGlobalStateState(Login_GlobalState.Instance());
        m_pStateMachine.SetCurrentState(Login_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        // The delegates are wired only after the state machine exists, because loginDelegate and
        // registerDelegate call GetFSM().ChangeState.
        ubLogon.SetValueChangedDelegate(loginDelegate);
        ubRegister.SetValueChangedDelegate(registerDelegate);
        RegNavigationBtn.SetValueChangedDelegate(RegNavigationBtnDelegate);
		// Pre-fills the login fields from values stored in PlayerPrefs, trimmed; a missing key
		// gives the empty string.
		stLognAccounts.Text = PlayerPrefs.GetString("UserName").Trim();
		stLonPassWord.Text = PlayerPrefs.GetString("PassWorld").Trim();
        RegBackBtn.SetValueChangedDelegate(RegBack);
    }
    /// <summary>
    /// Empties both register input fields and their text, the same work RegNavigationBtnDelegate
    /// does when entering the panel.
    /// </summary>
    public void RegBack(IUIObject obj)
    {
        _regNameField.Text = string.Empty;
        _regPwdField.Text = string.Empty;
        stRegisterAccounts.Text = string.Empty;
        stRegisterPassWord.Text = string.Empty;
    }
    public void RegNavigationBtnDelegate(IUIObject obj)
    {
        _regNameField.Text = string.Empty;
        _regPwdField.Text = string.Empty;
        stRegisterAccounts.Text = string.Empty;
        stRegisterPassWord.Text = string.Empty;
    }
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }
    //注意这个方法必须提供比功能必须提供的方法
    public StateMachine<LoginModel> GetFSM()
    {
        return m_pStateMachine;
    } 
    //所有FSM都须在这个方法里注册消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
    //登录发送
    private void loginDelegate(IUIObject uiobj)
    {
        // Only a result of 0 from InputCheck moves the machine to the login send state; any other
        // result leaves the state unchanged after showing the dialogue.
        if (InputCheck(stLognAccounts.Text, stLonPassWord.Text) == 0)
        {
            GetFSM().ChangeState(Login_LoginSend.Instance());
        }
    }
    //注册发送
    private void registerDelegate(IUIObject uiobj)
    {
        if (InputCheck(stRegisterAccounts.Text, stRegisterPassWord.Text) == 0)
        {
            GetFSM().ChangeState(Login_RegisterSend.Instance());
        }
    }
    public void ChangeLoginSend()
    {
        GetFSM().ChangeState(Login_LoginSend.Instance());
    }
    //帐号密码合法性检查
    private int InputCheck(string sUserName, string sPassWord)
    {
        sUserName = sUserName.Trim();
        if (sUserName == string.Empty)
        {
            dialogue(100, "用户名为空");
            return 1;
        }
        else if (sPassWord == string.Empty)
        {
            dialogue(100, "密码为空");
            return 1;
        }
        else if (!GameRegex.IsMatch(sUserName))
        {
            dialogue(100, "用户名格式[4~8字符]错误");
            return 2;
        }
        else if (!GameRegex.IsMatch(sPassWord))
        {
            dialogue(100, "密码格式[4~8字符]错误");
            return 3;
        }
        else if (!GameRegex.IsMatch(sUserName))
        {
            dialogue(100, "用户名长度[4~8字符]错误");
            return 4;
        }
        else if (!GameRegex.IsMatch(sPassWord))
        {
            dialogue(100, "密码长度[4~8字符]错误");
            return 5;
        }
        return 0;
    }
    /// <summary>
    /// Builds the accounts command from the login fields (subcode 1) or register fields (subcode
    /// 2), saving the trimmed values in the matching public fields. The subcode is also stored and
    /// sent as the package's sub command.
    /// </summary>
    public void CmdToServer(int m_wSubCode)
    {
        this.m_wSubCode = m_wSubCode;
        CMD_GP_LogonByAccountss CMD_GP_LogonByAccounts = new CMD_GP_LogonByAccountss();
        CMD_GP_LogonByAccounts.dwPlazaVersion = new Version { VER_PLAZA_LOW = 1, VER_PLAZA_HIGH = 1 };
        string sUserName = null;
        string sPassWord = null;
        switch (m_wSubCode)
        {
            case 1:
                sUserName = stLognAccounts.Text.Trim();
                sPassWord = stLonPassWord.Text.Trim();
                szLogonName = sUserName;
                szLogonPwd = sPassWord;
                break;
            case 2:
                sUserName = stRegisterAccounts.Text.Trim();
                sPassWord = stRegisterPassWord.Text.Trim();
                szRegName = sUserName;
                szRegPass = sPassWord;
                break;
        }
        // The name is copied as UTF-16 into a zeroed 66-byte buffer, so "ab12" fills 8 bytes and
        // the rest stay zero.
        byte[] byUserName = Encoding.Unicode.GetBytes(sUserName);
        CMD_GP_LogonByAccounts.szAccounts = new byte[66];
        Array.Copy(byUserName, CMD_GP_LogonByAccounts.szAccounts, byUserName.Length);
        byte[] byPassWord = GameTools.createMd5(sPassWord);
        CMD_GP_LogonByAccounts.szPassWord = new byte[66];
        Array.Copy(byPassWord, CMD_GP_LogonByAccounts.szPassWord, byPassWord.Length);
        // Packs the struct into bytes. The package's main command is this entity's ID from SetID,
        // and wDataSize is the byte length of that buffer.
        byte[] bybuffer = GameTools.StructToBytes(CMD_GP_LogonByAccounts);
        SystemPackage pack = new SystemPackage();
        pack.state = sLogonState;
        pack.wMainCmdID = (ushort)base.ID();
        pack.wSubCmdID = (ushort)m_wSubCode;
        pack.wDataSize = (ushort)bybuffer.Length;
        pack.dataObj = bybuffer;
        MessageDispatcher.Instance().DispatchMessage(0f, base.ID(), 1001, 2000, this, pack, null);
    }

    /// <summary>
    /// Stores the struct that CmdTo360Server sends, then enters the state that sends it.
    /// </summary>
    public void ChangeLoginFor360PlatForm(CMD_GP_LogonByAccountsOn360Pt _CMD_GP_LogonByAccountsOn360Pt)
    {
        _cmd_GP_LogonByAccountsOn360Pt = _CMD_GP_LogonByAccountsOn360Pt;
        GetFSM().ChangeState(Login_PlatForm360Send.Instance());
    }
    /// <summary>
    /// 360平台发送
    /// </summary>
    public void CmdTo360Server()
    {
        // Sends the stored struct as is, with sub command fixed at 4.
        byte[] bybuffer = GameTools.StructToBytes(_cmd_GP_LogonByAccountsOn360Pt);
        SystemPackage pack = new SystemPackage();
        pack.state = sLogonState;
        pack.wMainCmdID = (ushort)base.ID();
        pack.wSubCmdID = 4;
        pack.wDataSize = (ushort)bybuffer.Length;
        pack.dataObj = bybuffer;
        MessageDispatcher.Instance().DispatchMessage(0f, base.ID(), 1001, 2000, this, pack, null);
    }
    /// <summary>
    /// Clears the UI references only; the state machine and entity registration remain.
    /// </summary>
    public void ReleaseLoginModel()
    {
        stLognAccounts=null;
        stLonPassWord    = null;
        stRegisterAccounts=null;
        stRegisterPassWord=null;
        ubLogon=null;
        ubRegister=null;
        RegNavigationBtn=null;
        RegBackBtn = null;
        _regNameField=null;
        _regPwdField = null;
    }
}
