/*
 * Runs the top-up screen. Start builds a state machine, registers the entity and hooks up the pay
 * and back buttons. Pressing pay binds the six amount buttons and swaps panels. Picking an amount
 * stores its index in SynPayType and sends a request to the server. PayTo360Server later passes
 * that index, the reply stored in _GetTokenSucess and the player's data to the Android activity.
 * Update ticks the state machine each frame, and HandleMessage forwards telegrams to it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 支付页面
/// </summary>
public class GamePay : BaseGameEntity
{
    public string toKen;

    public UIButton _payButton;
    public UIButton _backButton;


    //充值按钮组
    public UIButton[] _payButtons;
    //充值需要
    public DB_GR_PayForCoinOn360PtSuccess _GetTokenSucess;

    //是那个按钮发出的事件
    public int SynPayType = 0;

    /// <summary>
    /// 充值个数
    /// </summary> 
    public static int[] payCounts = new int[] { 20, 66, 198, 816, 1536, 5044 };

    /// <summary>
    /// 充值支付
    /// </summary>
    public static int[] payNumber = new int[] { 2, 6, 18, 68, 128, 388 };

    // 状态机
    private StateMachine<GamePay> m_pStateMachine;

	private void Start () {

        // 状态机初始化
        m_pStateMachine = new StateMachine<GamePay>(this);
        // The ID is set before registration, and GetToKen reuses it as the main command id of
        // outgoing packages.
        this.SetID(301);
        // 状态类初始化
        m_pStateMachine.SetGlobalStateState(GamePay_Global.Instance());
        // The global state runs alongside the current state, and Idle is the starting state.
        m_pStateMachine.SetCurrentState(GamePay_Idle.Instance());

        //状态注册
        EntityManager.Instance().RegisterEntity(this);

        // Only the pay and back buttons are wired here; the amount buttons are wired on the first
        // pay press.
        initPay();
	}

    void initPay()
    {
        _payButton.SetValueChangedDelegate(payBtunDelegate);
        _backButton.SetValueChangedDelegate(backButtonDelegate);
    }

    void backButtonDelegate(IUIObject obj)
    {
        // Back swaps the panels the opposite way to Navigation: panel 88 is dismissed and panel 1
        // is brought back in.
        BringInPkg = new int[] { 1 };
        DissMissPkg = new int[] { 88 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        // Dismissal is sent before bring-in, the same order Navigation uses.
        ViewNavigation(NAVIGATION_MESSAGE.BACKBUTTON, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.PRVIEWBUTTON, _BringIn);
    }

    /// <summary>
    /// 点击充值按钮
    /// </summary>
    void payBtunDelegate(IUIObject obj)
    {
        initPayLogic();
        Navigation();
    }
    /// <summary>
    /// 充值逻辑处理
    /// </summary>

    public void initPayLogic()
    {
        // The loop runs over payCounts.Length, so _payButtons needs at least six entries. Each
        // button's Data becomes its index into both payCounts and payNumber.
        for (int i = 0; i < payCounts.Length; i++)
        {
            _payButtons[i].Data = i;
            _payButtons[i].SetValueChangedDelegate(btnItemDelegate);
        }
    }
    /// <summary>
    /// 单项点击支付
    /// </summary>
    void btnItemDelegate(IUIObject obj)
    {
        GameTools.DoAnimation(obj.gameObject, 1, 0);
        // The stored index picks both the logged amount and the price PayForCoin sends; for
        // example, index 2 means 198 units for 18.
        SynPayType = (int)obj.Data;
        Debug.Log("支付类型:" + SynPayType + " 数量:" + payCounts[SynPayType] + "金额" + payNumber[SynPayType]);
        // The request carries only the user id. PayForCoin reads its token from _GetTokenSucess,
        // so that field must be filled before paying.
        GetToKen(240);
    }

    /// <summary>
    /// 导航
    /// </summary>
    void Navigation()
    {
        BringInPkg = new int[] { 88 };
        DissMissPkg = new int[] { 1 };
        BringInBackPgk = new int[] { 1 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        ViewNavigation(NAVIGATION_MESSAGE.BACKBUTTON, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.PRVIEWBUTTON, _BringIn);
    }

    /// <summary>
    /// 全局状态
    /// </summary>
    private void Update()
    {
        // Start must run first, because m_pStateMachine is created there.
        m_pStateMachine.SMUpdate();
    }

	// 获取状态机对象
    public StateMachine<GamePay> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        // Returns whatever the state machine reports for the telegram.
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 支付到360服务器
    /// </summary>
    public void PayTo360Server()
    {
        PayForCoin();
    }
    /// <summary>
    /// 支付充值总方法
    /// </summary>
    private void PayForCoin()
    {
        // Gets the current Android activity through the Unity player class, and both handles are
        // disposed by the using blocks.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The server name, access token and player name arrive as UTF-16 byte arrays and
                // are decoded with Encoding.Unicode.
                string sName = System.Text.Encoding.Unicode.GetString(ServerListModel.currentTagGameServer.szServerName);
                // The product id passed is the button index 0–5, not the amount.
                int productServiceId = SynPayType;
                string access_token = System.Text.Encoding.Unicode.GetString(_GetTokenSucess.szAccessToken);
                // The price is sent as a string in hundredths: payNumber[2] = 18 gives "1800".
                string productPrice = ((payNumber[SynPayType] * 100) + "");
                string account_id = GameDatas.tServerUserData.c_gr_l.dwUserID + "";
                string login_account = _GetTokenSucess.dwLoginAccount + "";
                string playName = System.Text.Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName);
                string serverName = sName;
                // The seven arguments go positionally to the activity's doSdkPay method, so their
                // order must match what that method expects.
                jo.Call("doSdkPay", productServiceId, access_token, productPrice, account_id, login_account, playName, serverName);
            }
        }
    }

    /// <summary>
    /// 向服务器请求360获取Token和支付地址
    /// </summary>
    public void GetToKen(int m_wSubCode)
    {
        DB_GR_PayForCoinOn360PtAccount temp = new DB_GR_PayForCoinOn360PtAccount();
        temp.dwUserId = GameDatas.tServerUserData.c_gr_l.dwUserID;
        // The struct is serialised to bytes, and their length becomes wDataSize, cast to ushort.
        byte[] m_conent = GameTools.StructToBytes(temp);

        SystemPackage sPackage = new SystemPackage();
        sPackage.state = GameDatas.sGameState;
        sPackage.wMainCmdID = (ushort)this.ID();
        // The main command is this entity's ID, and the sub code comes from the caller (240 from
        // btnItemDelegate).
        sPackage.wSubCmdID = (ushort)m_wSubCode;
        sPackage.wDataSize = (ushort)m_conent.Length;
        sPackage.dataObj = m_conent;
        MessageDispatcher.Instance().DispatchMessage(0.0f, this.ID(), 1001, 2000,
            this, sPackage, null);
    }
}
