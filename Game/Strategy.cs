/*
 * Lets the player choose how attacks pick targets, using three radio groups (targeting system,
 * extreme and attribute) whose selected indices are stored in the three-byte cbTactics array of a
 * CMD_GR_RequestStrategy. Start creates a StateMachine with global and idle states, registers the
 * entity and then wires the buttons through initDelegate. Each radio handler rewrites its caption
 * texts and saves its index into cbTactics. Opening the panel replaces cbTactics with a copy of
 * the server-held tactics and drives navigation. The submit button serializes the command and
 * dispatches it with the entity ID as main command and 1 as sub command.
 */
using UnityEngine;
using System.Collections.Generic;


// _cmd_gr_requestStrategy.cbTactics[0] => 是系统选项( 0 => 随机、 1 => 跟随队长、 2 => 动态、 3 => 锁定 、 4 => 试用 )
// _cmd_gr_requestStrategy.cbTactics[1] => 是极值选项( 0 => 最小、1 => 最大 )
// _cmd_gr_requestStrategy.cbTactics[2] => 是属性选项( 0 => 生命、 1 => 魔法、2 => 伤害、3 => 法术伤害、4 => 敏捷、5 => 护甲、6 => 躲闪、7 => 韧性 )



public class Strategy : BaseGameEntity {

	/// <summary>
	/// Created in Start; Update ticks it every frame, and HandleMessage forwards telegrams to it,
	/// so both need Start to have run first.
	/// </summary>
	private StateMachine<Strategy> m_pStateMachine;

	public UIButton _StrategyBtn;
	public UIButton _magic_back;
	public int wSubCode;
	/// <summary>
	/// Each button's Data is set to its array index in initDelegate, and that index is the byte the
	/// handlers store in cbTactics, so array order must follow the value tables at the top of the
	/// file.
	/// </summary>
	public UIRadioBtn [] _Attributes;
	public UIRadioBtn [] _MinMaxs;
	public UIRadioBtn [] _Targets;

	public UIButton _RequestStratergy;      // 请求提交按钮

	public SpriteText _TargetText;
	public SpriteText _MinMaxText;
	public SpriteText _AttributeText;

	/// <summary>
	/// Holds the selection being edited; StrategyBtnDelegate replaces its cbTactics with a clone,
	/// so edits change only this copy until CmdToServer sends it.
	/// </summary>
	public CMD_GR_RequestStrategy _cmd_gr_requestStrategy;      // 请求作战方式

	void Start (){
		m_pStateMachine = new StateMachine<Strategy>(this);   //一定要注意，这里的this 就是代表当前对象，将其指针传入状态机中。	
		// This ID is also sent as wMainCmdID by CmdToServer.
		SetID(210);
		m_pStateMachine.SetGlobalStateState(Strategy_Global.Instance());
		m_pStateMachine.SetCurrentState(Strategy_Idle.Instance());
		
		EntityManager.Instance().RegisterEntity(this);
		
		initDelegate();
	}

	public void initDelegate()
	{
		_cmd_gr_requestStrategy = new CMD_GR_RequestStrategy();
		// Three slots, one per radio group; all zero until the panel is opened and the server
		// values are cloned in.
		_cmd_gr_requestStrategy.cbTactics = new byte[3];
		
		_StrategyBtn.SetValueChangedDelegate(StrategyBtnDelegate);
		_RequestStratergy.SetValueChangedDelegate(RequestStrategyDelegate);

		for (int i = 0; i < _Attributes.Length; i++)
		{
			// A button's index becomes its Data, read back by the handlers through
			// (int)radio.Data.
			_Attributes[i].Data = i;
			_Attributes[i].SetValueChangedDelegate(AttributeRadioDelegate);
		}

		for (int i = 0; i < _MinMaxs.Length; i++)
		{
			_MinMaxs[i].Data = i;
			_MinMaxs[i].SetValueChangedDelegate(MinMaxRadioDelegate);
		}

		for (int i = 0; i < _Targets.Length; i++)
		{
			_Targets[i].Data = i;
			_Targets[i].SetValueChangedDelegate(TargetRadioDelegate);
		}

	}

	// 提交设置作战方式请求
	public void RequestStrategyDelegate(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.Audio_Button);
		// Sub command 1 with whatever cbTactics currently holds.
		CmdToServer(1);
	}


	// 属性条件设置
	public void AttributeRadioDelegate(IUIObject obj)
	{
		UIRadioBtn radio = (UIRadioBtn)obj;

		// Handlers also fire when a radio is switched off; only the newly checked button updates
		// state.
		if(radio.Value){
			UpdataeGameAudio(MUSIC.Audio_Button);
			int i = (int)radio.Data;
			// Reads the stored extreme to build the sentence; any value other than 0 or 1 leaves
			// the word empty.
			int minmax = _cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.MINMAX];
			string strMinMax = string.Empty;
			if(minmax == 0){
				strMinMax = "最低";
			}else if(minmax == 1){
				strMinMax = "最大";
			}
			string message = string.Empty;
			
			// For example i = 3 with extreme 1 gives the 法伤值 sentence ending in 最大; an index above
			// 7 leaves the message empty.
			switch(i){
			case 0:
				message = "您将攻击敌方生命值"+strMinMax+"的目标";
				break;
			case 1:
				message = "您将攻击敌方魔法值"+strMinMax+"的目标";
				break;
			case 2:
				message = "您将攻击敌方伤害值"+strMinMax+"的目标";
				break;
			case 3:
				message = "您将攻击敌方法伤值"+strMinMax+"的目标";
				break;
			case 4:
				message = "您将攻击敌方敏捷值"+strMinMax+"的目标";
				break;
			case 5:
				message = "您将攻击敌方护甲值"+strMinMax+"的目标";
				break;
			case 6:
				message = "您将攻击敌方躲闪值"+strMinMax+"的目标";
				break;
			case 7:
				message = "您将攻击敌方韧性值"+strMinMax+"的目标";
				break;
			}

			_AttributeText.Text = message;

			// Writes slot 2 by literal index, while other reads of the attribute go through
			// MOVE_OFFSET.ATTRIBUTE.
			_cmd_gr_requestStrategy.cbTactics[2] = (byte)i;
		}
	}


	// 极值条件设置
	public void MinMaxRadioDelegate(IUIObject obj)
	{
		UIRadioBtn radio = (UIRadioBtn)obj;

		if(radio.Value){
			UpdataeGameAudio(MUSIC.Audio_Button);

			int i = (int)radio.Data;

			string minmax = string.Empty;
			if(i == 0){
				_MinMaxText.Text = "您的所有攻击将根据对方某项属性的最小值!";
				minmax = "最小";
			}else if(i == 1){
				_MinMaxText.Text = "您的所有攻击将根据对方某项属性的最大值!";
				minmax = "最大";
			}


			string message = string.Empty;
			// Rebuilds the attribute caption from the stored attribute so it shows the new
			// extreme; with i = 0 and attribute 4 it reads 敏捷值 with 最小.
			switch(_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.ATTRIBUTE]){
			case 0:
				message = "您将攻击敌方生命值"+minmax+"的目标";
				break;
			case 1:
				message = "您将攻击敌方魔法值"+minmax+"的目标";
				break;
			case 2:
				message = "您将攻击敌方伤害值"+minmax+"的目标";
				break;
			case 3:
				message = "您将攻击敌方法伤值"+minmax+"的目标";
				break;
			case 4:
				message = "您将攻击敌方敏捷值"+minmax+"的目标";
				break;
			case 5:
				message = "您将攻击敌方护甲值"+minmax+"的目标";
				break;
			case 6:
				message = "您将攻击敌方躲闪值"+minmax+"的目标";
				break;
			case 7:
				message = "您将攻击敌方韧性值"+minmax+"的目标";
				break;
			}

			_AttributeText.Text = message;

			// Stored after the captions, which read only the attribute slot.
			_cmd_gr_requestStrategy.cbTactics[1] = (byte)i;
			
		}
	}


	// 设置作战系统
	public void TargetRadioDelegate(IUIObject obj)
	{
		UIRadioBtn radio = (UIRadioBtn)obj;

		if(radio.Value){
			UpdataeGameAudio(MUSIC.Audio_Button);

			int i = (int)radio.Data;

			switch(i){
			case 0:
				_TargetText.Text = "您的所有攻击将随机攻击目标!";
				break;
			case 1:
				_TargetText.Text = "您的所有攻击将跟随队长的目标!";
				break;
			case 2:
				_TargetText.Text = "您的所有攻击将根据选项动态改变目标!";
				break;
			case 3:
				
				_TargetText.Text = "您的所有攻击将根据选项不同锁定特定目标!";
				break;
			case 4:
				_TargetText.Text = string.Empty;
				break;
			}

			// Systems 0 and 1 ignore extreme and attribute, so those radios are unchecked and
			// disabled and all three captions are blanked, including the target text set just
			// above.
			if( i == 0 || i == 1){
				for(int index01 = 0; index01 < _MinMaxs.Length; index01++){
					_MinMaxs[index01].Value = false;
					_MinMaxs[index01].controlIsEnabled = false;
				}
				for(int index01 = 0; index01 < _Attributes.Length; index01++){
					_Attributes[index01].Value = false;
					_Attributes[index01].controlIsEnabled = false;
				}
				_TargetText.Text = string.Empty;
				_MinMaxText.Text = string.Empty;
				_AttributeText.Text = string.Empty;
			}else{
				for(int index01 = 0; index01 < _MinMaxs.Length; index01++){
					_MinMaxs[index01].controlIsEnabled = true;
				}
				// Re-checks the buttons named by the stored bytes; these index the arrays
				// directly, so stored values must lie within _MinMaxs and _Attributes lengths.
				_MinMaxs[(int)_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.MINMAX]].Value = true;
				for(int index01 = 0; index01 < _Attributes.Length; index01++){
					_Attributes[index01].controlIsEnabled = true;
				}
				_Attributes[(int)_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.ATTRIBUTE]].Value = true;

				// Same caption rules as in MinMaxRadioDelegate, applied to the stored values.
				string minmax = string.Empty;
				if(_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.MINMAX] == 0){
					_MinMaxText.Text = "您的所有攻击将根据对方某项属性的最小值!";
					minmax = "最小";
				}else if(_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.MINMAX] == 1){
					_MinMaxText.Text = "您的所有攻击将根据对方某项属性的最大值!";
					minmax = "最大";
				}
				
				
				string message = string.Empty;
				switch(_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.ATTRIBUTE]){
				case 0:
					message = "您将攻击敌方生命值"+minmax+"的目标";
					break;
				case 1:
					message = "您将攻击敌方魔法值"+minmax+"的目标";
					break;
				case 2:
					message = "您将攻击敌方伤害值"+minmax+"的目标";
					break;
				case 3:
					message = "您将攻击敌方法伤值"+minmax+"的目标";
					break;
				case 4:
					message = "您将攻击敌方敏捷值"+minmax+"的目标";
					break;
				case 5:
					message = "您将攻击敌方护甲值"+minmax+"的目标";
					break;
				case 6:
					message = "您将攻击敌方躲闪值"+minmax+"的目标";
					break;
				case 7:
					message = "您将攻击敌方韧性值"+minmax+"的目标";
					break;
				}
				
				_AttributeText.Text = message;
			}
			
			// Saved last, once the dependent radios and captions have been updated.
			_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.SYSTEM] = (byte)i;
		}
	}



	// 打开设置作赛系统界面
	public void StrategyBtnDelegate(IUIObject obj)
	{
		
		UpdataeGameAudio(MUSIC.Audio_Button);
		
		((AutoSpriteControlBase)_magic_back).Data = -1;
		
		// Clone gives a separate array, so edits before submitting leave GameDatas unchanged; the
		// logs below assume at least three elements.
		_cmd_gr_requestStrategy.cbTactics = (byte [])GameDatas.tServerUserData.c_gr_l.tacties.Clone();
		
		Debug.Log("@@@@@ 0->"+_cmd_gr_requestStrategy.cbTactics[0]);
		Debug.Log("@@@@@ 1->"+_cmd_gr_requestStrategy.cbTactics[1]);
		Debug.Log("@@@@@ 2->"+_cmd_gr_requestStrategy.cbTactics[2]);
		
		Debug.Log("@@@@@********************************************");

		Debug.Log("@@@@@ 0->"+GameDatas.tServerUserData.c_gr_l.tacties[0]);
		Debug.Log("@@@@@ 1->"+GameDatas.tServerUserData.c_gr_l.tacties[1]);
		Debug.Log("@@@@@ 2->"+GameDatas.tServerUserData.c_gr_l.tacties[2]);
		
		// Must run before the ViewNavigation calls, which pass _DissMiss and _BringIn built here.
		initNavigationArray();
		
		UpdataViewItem(NAVIGATION_MESSAGE.NAVIGATION_SUBING, new int[] { (int) OBJECT_NAME.ObjMove });
		ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISMISS,_DissMiss);
		ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRIGHTEN,_BringIn);
	}

	// 创建导航数组
	public void initNavigationArray()
	{

		// Each package is registered below under the single key iPhoneTypeGeneration.UI_UNKNOW.
		BringInPkg = new int[] {
			(int) OBJECT_NAME.ObjMove,
			(int) OBJECT_NAME.ObjMagicMove
				
		}; // 进入界面显示
		
		DissMissPkg = new int[] {
			(int) OBJECT_NAME.ObjMagicHideEvent,
			(int) OBJECT_NAME.ObjMoveHideEvent
			
		};  // 消失界面隐藏
		
		BringInBackPgk = new int[] { (int) VIEW_STATE_NAME.ViewLobby };
		
		_BringIn = new System.Collections.Generic.Dictionary<int,int[]>();		
		_BringIn.Add((int)iPhoneTypeGeneration.UI_UNKNOW,BringInPkg);
		
		_DissMiss = new System.Collections.Generic.Dictionary<int,int[]>();
		_DissMiss.Add((int)iPhoneTypeGeneration.UI_UNKNOW,DissMissPkg);
		
		_BringInBack = new System.Collections.Generic.Dictionary<int,int[]>();		
		_BringInBack.Add((int)iPhoneTypeGeneration.UI_UNKNOW,BringInBackPgk);
		
	}
	
	// 显示已设置的属性
	public void ViewUpdate()
	{
		// 更新系统说明
		_TargetText.Text = string.Empty;
		_MinMaxText.Text = string.Empty;
		_AttributeText.Text = string.Empty;

		// 更新视图选择
		for(int i = 0; i < _Attributes.Length;i++)
		{
			// Checks only the button whose index equals the stored byte; a value beyond the array
			// leaves every button in that group unchecked.
			if (_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.ATTRIBUTE] == i)
			{
				_Attributes[i].Value = true;
			}
			else
			{
				_Attributes[i].Value = false;
			}

		}

		for(int i = 0; i < _MinMaxs.Length;i++)
		{
			if (_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.MINMAX] == i)
			{
				_MinMaxs[i].Value = true;
			}
			else
			{
				_MinMaxs[i].Value = false;
			}

		}

		for(int i = 0; i < _Targets.Length;i++)
		{
			if (_cmd_gr_requestStrategy.cbTactics[(int)MOVE_OFFSET.SYSTEM] == i)
			{
				_Targets[i].Value = true;
			}
			else
			{
				_Targets[i].Value = false;
			}

		}

	}

	// 存储已设置的属性
	public void ViewUpdateSave()
	{
		// Only re-syncs the radios with cbTactics; nothing is written or sent.
		ViewUpdate();
	}
	
	void Update () {
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<Strategy> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}


    // @@@@@------- [ C # 数据包 ] ---------- 
    public void CmdToServer(int m_wSubCode)
    {

        //---------构建数据包
        CMD_GR_RequestStrategy tb;
        tb = new CMD_GR_RequestStrategy();
        // tb ends up referring to _cmd_gr_requestStrategy itself, so the bytes come from the
        // current selection and the new instance is unused.
        tb = _cmd_gr_requestStrategy;

        byte[] strRoom = GameTools.StructToBytes(tb);

        SystemPackage tempRequest;
        // The package carries the game state, entity ID as main command, the given sub command,
        // the byte count and the serialized bytes, and is dispatched with zero delay.
        tempRequest = new SystemPackage();

        // 状态、主标号、辅标号、标记、数据包大小

        //@@ 状态
        tempRequest.state = GameDatas.sGameState;
        //@@ 主标号
        tempRequest.wMainCmdID = (ushort)ID();
        //@@ 辅标号
        tempRequest.wSubCmdID = (ushort)m_wSubCode;
        //@@ 数据包大小
        tempRequest.wDataSize = (ushort)strRoom.Length;

        //@@ 数据包对象
        tempRequest.dataObj = strRoom;

        // 客户端----服务器
        MessageDispatcher.Instance().DispatchMessage(0.0F, ID(), (int)MSG_NETTY.IS_MSG_DEFAULT, (int)MSG_OBJ.ENTITY_DEFAULT, this, tempRequest, null);


    }
    // @@@@@---------// C # 数据包

}
