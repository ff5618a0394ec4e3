/*
 * Drives an altar screen where the player turns food into magic at 10 food per magic point. Start
 * builds a state machine with a global and an idle state, registers the entity and wires the
 * button, slider and panel delegates; Update ticks the machine, and HandleMessage passes telegrams
 * to it. ViewUpdate reads the altar's magic cap for the current level from a local SQLite table
 * and works out how much magic the player can still buy. The slider writes the chosen amount into
 * the shared request, and the button sends that request to the server through the message
 * dispatcher.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class Convm : BaseGameEntity {

	public SpriteText _SpriteText;//详情文本
	public UIPanel _mofaPanel;//祭坛额外控制按钮
	private StateMachine<Convm> m_pStateMachine;
	//是记录用户的控制行为
	public CMD_GR_RequestConvm cmd_gr_requestConvm;
    [HideInInspector]
	public int immediatelyMagic;//可以立即转换的最大魔法样数量
    [HideInInspector]
	public int SurplusAmount;//当前转换的魔法的数量
    [HideInInspector]
	public int currCovnCount = 0;//每次拖动滑块时对应的魔法值
	public UIButton _covm_Button;//转换按钮
	public UISlider _UISlider;//控制滑块
	public SpriteText _magic_pool;//显示当前魔法池子的状态
	public SpriteText _Covm_Count;//显示享用转换的魔法额数量
	public SpriteText _food_Count;//目前用户身上有的魔法值
	//--------三个编号的显示
	public SpriteText _left;//编号
	public SpriteText _center;//编号
	public SpriteText _right;//编号
 
	// Use this for initialization
	private void Start () {
		
			
		m_pStateMachine = new StateMachine<Convm> (this);
		// CmdToServer later uses this ID as the packet's main command ID.
		SetID (204);
		//设置初始化全局的状态
		m_pStateMachine.SetGlobalStateState (Convm_Global.Instance ());
		//设置默认的状态
		m_pStateMachine.SetCurrentState (Convm_Idle.Instance ());
		
		EntityManager.Instance ().RegisterEntity (this);
		initDelegate ();
	}

	public void initDelegate ()
	{
		_covm_Button.SetValueChangedDelegate (ConvmButtonDelegate);
		// The slider stays disabled until ViewUpdate finds a positive amount to convert.
		_UISlider.controlIsEnabled=false;
		//祭坛上的面板关闭引发的视图变化
		_mofaPanel.SetValueChangedDelegate (mofaPanelDel);
	}

	public void mofaPanelDel (IUIObject obj)
	{
		// Releases the lock that CovmChangeDelegate takes when a conversion starts.
		closeScreenLock ();
	}
 
	// Update is called once per frame
	void Update ()
	{
		//FSM的逻辑执行
		m_pStateMachine.SMUpdate ();
	}

	public StateMachine<Convm> GetFSM ()
	{
		return m_pStateMachine;
	}
	//继承自BaseGameEntity  处理消息传递
	override public bool HandleMessage (Telegram telegram)
	{
		return m_pStateMachine.HandleMessage (telegram);
	}
	//在这里需要执行FSM中的各个状态下的视图的改变
	public void ViewUpdate ()
	{

		//---------通过直接读取数据库表，获得具有的魔法池上限值.

		_SpriteText.Text = "[#00ff00]\b\b战斗中使用技能会消耗魔法值,战斗结束后祭坛会为玩家恢复满魔法值,但前提祭坛中有足够的魔法储备.转化比例为10粮食兑换1魔法.";

		_UISlider.Value=0;

		int _magicPoints = (int)(GameDatas.tServerUserData.c_gr_l.dwMagicPoints);
		int _level =GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel;
		string sql = "SELECT * FROM DT_Altinf WHERE Level = @level";
		//开启事物
		SqliteTransaction beginTransaction = ClientSqllite.db.SqlConnection ().BeginTransaction ();
		SqliteCommand command = ClientSqllite.db.SqlConnection ().CreateCommand ();
		command.CommandText = sql;
		command.Parameters.AddWithValue ("@level", _level.ToString ());
		SqliteDataReader reader = command.ExecuteReader ();
		//提交事物
		beginTransaction.Commit ();
		immediatelyMagic=0;
		while (reader.Read()) {
			// If several rows match, the last row's UpperLimit wins; if no row matches, the cap
			// stays 0.
			immediatelyMagic = reader.GetInt32 (reader.GetOrdinal ("UpperLimit"));
		}
		// dwFoodCount still holds the amount picked on the slider; it is cleared at the end of
		// this method.
		int _allIMagicPotins = _magicPoints + (int)cmd_gr_requestConvm.dwFoodCount;
		if (_allIMagicPotins <= 0) {
			_allIMagicPotins = 0;
		} else {
			// The shown pool is clamped only when the stored points alone reach the cap; otherwise
			// it stays pool plus pending.
			if(_magicPoints>=immediatelyMagic)
			{
				_allIMagicPotins = immediatelyMagic;
			}
		}
		// With a cap of 100, a pool of 40 and nothing pending, 60 more magic can be bought.
		SurplusAmount = immediatelyMagic - _allIMagicPotins;
		//这这里多出来的不就是粮食吗?通过保证拖动滑块的时间，保证
		int _food = (int)(GameDatas.tServerUserData.c_gr_l.dwFoods - GameDatas.tServerUserData.c_gr_l.dwMaxHp);//用户身上的粮食
		if (_food <= 0) {
			_food = 0;
		}
		// Integer division at 10 food per magic: 250 spare food allows 25, so a room of 60 drops
		// to 25.
		if (_food / 10 < SurplusAmount) {
			SurplusAmount = _food / 10;
			if(SurplusAmount<=0)
			{
				SurplusAmount=0;
			}
		}
		Debug.Log("currCovnCount  "+currCovnCount+" SurplusAmount "+SurplusAmount);
		_magic_pool.Text = _allIMagicPotins + "/" + immediatelyMagic;
		_Covm_Count.Text = currCovnCount + "/" + SurplusAmount;
		_food_Count.Text = _food + "";


		_left.Text = "0";
		_center.Text = "0";
		_right.Text = SurplusAmount + "";

		if (SurplusAmount == 0) {
			_UISlider.controlIsEnabled=false;
			// Unhooking the delegate stops the slider from writing into the request while there is
			// nothing to convert.
			_UISlider.RemoveValueChangedDelegate (ConvmSliderDlegate);
		} else {
			_UISlider.controlIsEnabled =true;
			_UISlider.SetValueChangedDelegate (ConvmSliderDlegate);
		}
		ViewNavigation (NAVIGATION_MESSAGE.NAVIGATION_DISSMISS, _DissMiss);
		ViewNavigation (NAVIGATION_MESSAGE.NAVIGATION_BRINGIN, _BringIn);
		// Reset after the labels are drawn, so the next slider move starts from zero.
		currCovnCount = 0;
		cmd_gr_requestConvm.dwFoodCount = 0;
	}
	//当用户打开了祭坛详细窗口时执行的变化.
	public void ViewUpdateSave ()
	{
		ViewUpdate ();
	}
	//转换变化	改变 视图	发送信息
	public void CovmChangeDelegate (IUIObject obj)
	{
		// Takes the screen lock, plays the sound, rebuilds the navigation tables, then asks for
		// view item 29 to refresh.
		openScreenLock ();
		UpdataeGameAudio (MUSIC.MUSIC_MAGICTRANSFORM);

		initNavigationArray ();
		//请求数据变化只想 这这里会发送请求  告诉服务器本次的转换信息
		UpdataViewItem (NAVIGATION_MESSAGE.NAVIGATION_REQUEST, new int[]{ 29 });
	}

	//测试用
	public void CovmChangeDelegate ()
	{
		openScreenLock ();
		UpdataeGameAudio (MUSIC.MUSIC_MAGICTRANSFORM);
		initNavigationArray ();
		//请求数据变化只想 这这里会发送请求  告诉服务器本次的转换信息
		UpdataViewItem (NAVIGATION_MESSAGE.NAVIGATION_REQUEST, new int[]{ 29 });
	}

	//滑块值改变事件
	//值的显示变化

	public void ConvmSliderDlegate (IUIObject obj)
	{
		UISlider targetSlider = (UISlider)obj;
		// A value of 25 with the slider at 0.5 gives floor(12.5) = 12.
		currCovnCount = Mathf.FloorToInt (SurplusAmount * targetSlider.Value);
		_Covm_Count.Text = currCovnCount + "/" + SurplusAmount;
		_center.text = currCovnCount + "";
		// dwFoodCount carries the magic amount chosen here; the button checks it and CmdToServer
		// serializes it.
		cmd_gr_requestConvm.dwFoodCount = (uint)currCovnCount;
	}

	public void ConvmButtonDelegate (IUIObject obj)
	{
		UpdataeGameAudio (MUSIC.MUSIC_ALTARCLICK);
		// A zero amount opens a dialog instead of sending a request.
		if (cmd_gr_requestConvm.dwFoodCount <= 0) {
			dialogue (100, "需要转换的魔法的数量为零");
		} else {
			CmdToServer (1);
		}
	}
	 
	public void CmdToServer (int m_wSubCode)
	{
		CMD_GR_RequestConvm _Convm = new CMD_GR_RequestConvm ();
		_Convm = cmd_gr_requestConvm;
		
		byte[] dataBytes = GameTools.StructToBytes (_Convm);
		SystemPackage systemPackage = new SystemPackage ();
		systemPackage.state = GameDatas.sGameState;
		// Main command ID is this entity's ID (204); the sub-command comes from the caller, which
		// is 1 from the button.
		systemPackage.wMainCmdID = (ushort)ID ();
		systemPackage.wSubCmdID = (ushort)m_wSubCode;
		systemPackage.wDataSize = (ushort)dataBytes.Length;
		systemPackage.dataObj = dataBytes;
		MessageDispatcher.Instance ().DispatchMessage (0, base.ID (), (int)AI_MESSAGE_TYPE.Msg_aiToai, (int)OWNER_MESSAGE.RECIEVE_CLIENT, this, systemPackage, null);
	}

	/// <summary>
	/// Builds the navigation tables that ViewUpdate passes to ViewNavigation, each holding one
	/// entry under key 0. They must exist before ViewUpdate uses them.
	/// </summary>
	public void initNavigationArray ()
	{
		//当转换
		BringInPkg = new int[3]{ 29, 14, 13 };
		DissMissPkg = new int[1]{ 2 };//切换2
		BringInBackPgk = new int[1]{ 1 };
		
		_BringIn = new System.Collections.Generic.Dictionary<int, int[]> ();
		_BringIn.Add (0, BringInPkg);
		
		_DissMiss = new System.Collections.Generic.Dictionary<int, int[]> ();
		_DissMiss.Add (0, DissMissPkg);
		
		_BringInBack = new System.Collections.Generic.Dictionary<int, int[]> ();
		_BringInBack.Add (0, BringInBackPgk);
	}
}
