/*
 * Drives the battle result panel. SetPicture records the outcome in the server user data's task
 * cache and swaps the result texture, sound and particles. PlayStarSpecial starts a per-frame
 * animation in Update that fades in the earned stars one after another and shrinks each back to
 * full size. Each button handler resets the stars, clears the fight queues, re-initialises the
 * fight through FightFactoryMgr, sends delayed messages, then sets panelType and calls Navigation.
 * Navigation sends a server command chosen by panelType and Zhengzhan.warType, rebuilds the panel
 * id arrays in initNavigationArray and passes them to ViewNavigation. Telegrams go to a state
 * machine created in Start, and isWinOrLose from the last SetPicture call steers the later
 * branches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class View_Result_Bg : BaseGameEntity
{
	public NewUserTask _NewUserTask;
    /// <summary>
    /// Created in Start and null until then. It is ticked every Update and receives every telegram
    /// passed to HandleMessage.
    /// </summary>
    private StateMachine<View_Result_Bg> m_pStateMachine;
    /// <summary>
    /// Assigned in Awake. If several instances exist, this holds the last one to wake.
    /// </summary>
    public static View_Result_Bg m_instance;
	
	/// <summary>
	/// Holds a TeachStep value cast to int, or the literal 22. Each button handler sets it before
	/// calling Navigation, and both Navigation and initNavigationArray branch on it.
	/// </summary>
	[HideInInspector]
	public	int	panelType;

    /// <summary>
    /// Start wires replayBtn to ReButtonLisstener, quedingBtn to QdButtonLisstener and closeBtn to
    /// ClButtonLisstener.
    /// </summary>
    public UIButton replayBtn;
	public SimpleSprite _replayBtnSprite;
	public UIButton quedingBtn;
	public SimpleSprite _quedingBtnSprite;
	public UIButton closeBtn;
	
    /// <summary>
    /// SetPicture activates this sprite and sets its texture, and Des clears the texture again.
    /// </summary>
    public SimpleSprite winOrLose;
	/// <summary>
	/// ShowPlayerProtected spawns its copy at this point's position and makes the copy a child of
	/// this point.
	/// </summary>
	public Transform protectedPoint;
	public SimpleSprite playerprotectedPrefab;
	/// <summary>
	/// Null while no copy is shown. DesPlayerProtected sets it back to null, and Navigation checks
	/// it before destroying.
	/// </summary>
	[HideInInspector]
	public SimpleSprite instantiatePlayerProtected;
	/// <summary>
	/// Reset to false in Start. When true on a lost Single or More battle, initNavigationArray
	/// leaves 77 out of the bring-in arrays.
	/// </summary>
	[HideInInspector]
	public bool isShowLoseNote;
	/// <summary>
	/// True after SetPicture gets a nonzero result and false after 0. It is also false before the
	/// first call.
	/// </summary>
	[HideInInspector]
	public bool isWinOrLose;

	/// <summary>
	/// Star transforms in display order. Only the first StarNum of them are shown and animated.
	/// </summary>
	public Transform[] star;
	/// <summary>
	/// Count set by SetStarNum. The Update animation stops when CurrentPlayNum reaches it.
	/// </summary>
	private int StarNum;
	/// <summary>
	/// Index of the star now animating. It advances as each star finishes and returns to 0 when all
	/// are done or InitStars runs.
	/// </summary>
	private int CurrentPlayNum;
	/// <summary>
	/// Turns the Update animation on. PlayStarSpecial sets it; the end of the animation or
	/// InitStars clears it.
	/// </summary>
	private bool isPlayStarSpe;
	/// <summary>
	/// Scratch vector reused for scale values: 1.2 as the starting scale and 1 as the lerp target.
	/// </summary>
	private Vector3 airV3;
	/// <summary>
	/// Phase of the current star: true while its alpha rises, false while its scale eases back
	/// toward 1.
	/// </summary>
	private bool isStarSpeIndex = true;

	/// <summary>
	/// ps1 and ps2 play on a win and ps3 on a loss. SetPicture stops all three before starting its
	/// own, and each button handler stops them at the end.
	/// </summary>
	public ParticleSystem ps1;
	public ParticleSystem ps2;
	public ParticleSystem ps3;

    void Awake()
    {
        // Unity runs every Awake in a scene before any Start, so other scripts can read m_instance
        // in their Start.
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
		isShowLoseNote = false;

        // The machine is created and given its states before RegisterEntity below, so a telegram
        // routed to this entity finds it ready.
        m_pStateMachine = new StateMachine<View_Result_Bg>(this);

        // The button handlers send this ID as the sender of every message they dispatch.
        this.SetID(242);

        m_pStateMachine.SetGlobalStateState(View_Result_Bg_Global.Instance());
        m_pStateMachine.SetCurrentState(View_Result_Bg_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);

        replayBtn.SetValueChangedDelegate(ReButtonLisstener);
        quedingBtn.SetValueChangedDelegate(QdButtonLisstener);
        closeBtn.SetValueChangedDelegate(ClButtonLisstener);
    }

    // Update is called once per frame
    void Update()
    {		
        // The state machine is ticked every frame, whether or not the stars are playing.
        m_pStateMachine.SMUpdate();

		if(isPlayStarSpe) {
			// Phase one raises alpha by 0.03 a frame. Starting from the alpha of 0 set by
			// PlayStarSpecial, it passes 0.95 after 32 frames, at 0.96.
			if(isStarSpeIndex) {
				Color starColor = star[CurrentPlayNum].transform.renderer.material.color;
				star[CurrentPlayNum].transform.renderer.material.color = new Color(starColor.r, starColor.g, starColor.b, starColor.a + 0.03f);
				if(star[CurrentPlayNum].transform.renderer.material.color.a > 0.95f) {
					isStarSpeIndex = false;
				}
			}
			else {
				// Phase two moves the scale 20% of the way to 1 each frame. From 1.2 the excess
				// goes 0.2, 0.16, 0.128, 0.1024, 0.08192, so the star finishes after four frames,
				// slightly above 1.
				airV3.Set(1f, 1f, 1f);
				star[CurrentPlayNum].transform.localScale = Vector3.Lerp(star[CurrentPlayNum].transform.localScale, airV3, 0.2f);
				if(star[CurrentPlayNum].transform.localScale.x - 1f <= 0.1f) {
					// Move to the next star and restart its fade phase. After the last shown star,
					// the animation switches off and the index goes back to 0.
					CurrentPlayNum ++;
					isStarSpeIndex = true;
					if(CurrentPlayNum == StarNum) {
						isPlayStarSpe = false;
						CurrentPlayNum = 0;
					}
				}
			}
		}
    }

	/// <summary>
	/// Records Num as the count the animation will play. It shows the first Num stars and hides the
	/// rest.
	/// </summary>
	public void SetStarNum(int Num) {
		StarNum = Num;
		for(int i = 0 ; i < star.Length ; i ++) {
			if(i < Num) {
				star[i].active = true;
			}
			else {
				star[i].active = false;
			}
		}
	}

	/// <summary>
	/// Makes every star, shown or not, transparent at scale 1.2, then lets Update fade in and
	/// settle the first Num in order. It relies on CurrentPlayNum being 0 and isStarSpeIndex being
	/// true. Both hold after a finished animation or after InitStars.
	/// </summary>
	public void PlayStarSpecial(int Num) {
		SetStarNum(Num);
		for(int i = 0 ; i < star.Length ; i ++) {
			Color starColor = star[i].transform.renderer.material.color;
			star[i].transform.renderer.material.color = new Color(starColor.r, starColor.g, starColor.b, 0f);
			airV3.Set(1.2f, 1.2f, 1.2f);
			star[i].transform.localScale = airV3;
		}
		isPlayStarSpe = true;
	}

	/// <summary>
	/// Stops any running star animation, resets its index and phase, and hides every star. Each
	/// button handler calls this before leaving the result view.
	/// </summary>
	public void InitStars() {
		isPlayStarSpe = false;
		isStarSpeIndex = true;
		CurrentPlayNum = 0;
		airV3 = Vector3.zero;
		for(int i = 0 ; i < star.Length ; i ++) {
			star[i].active = false;
		}
	}
	
    /// <summary>
    /// Returns null if called before Start.
    /// </summary>
    public StateMachine<View_Result_Bg> GetFSM()
    {
        return m_pStateMachine;
    }


    /// <summary>
    /// Every telegram is forwarded, and the state machine's answer says whether it was handled.
    /// </summary>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

	/// <summary>
	/// The copy is parented to protectedPoint, so it moves with that point.
	/// </summary>
	public void ShowPlayerProtected() {
		instantiatePlayerProtected = (SimpleSprite)Instantiate(playerprotectedPrefab, protectedPoint.position, Quaternion.identity);
		instantiatePlayerProtected.transform.parent = protectedPoint;
	}

	/// <summary>
	/// Needs a live copy. Navigation checks instantiatePlayerProtected for null before calling
	/// this.
	/// </summary>
	public void DesPlayerProtected() {
		Destroy(instantiatePlayerProtected.gameObject);
		instantiatePlayerProtected = null;
	}

    /// <summary>
    /// Any nonzero _winOrLose counts as a win. Both branches may append a taskStateCache record
    /// under xiaoguankaId. The decision depends on a scan of existing records whose Id equals
    /// fubenId.
    /// </summary>
    public void SetPicture(byte _winOrLose) {
        winOrLose.gameObject.active = true;

        ps1.Stop();
        ps2.Stop();
        ps3.Stop();
        // On a loss, the new record is added only if no fubenId record is already marked won.
        if(_winOrLose == 0) {
			isWinOrLose = false;
			taskStateCache _taskStateCache = new taskStateCache();
			_taskStateCache.Id = PublicBianLiang.xiaoguankaId;
			_taskStateCache.IsWin = false;
			bool isDuijinguo = false;
			foreach(taskStateCache _st in GameDatas.tServerUserData.taskStateCaches) {
				if(_st.Id == PublicBianLiang.fubenId) {
					if(_st.IsWin) {
						isDuijinguo = true;
					}
				}
			}
			if(!isDuijinguo) {
				GameDatas.tServerUserData.taskStateCaches.Add(_taskStateCache);
			}
			Debug.Log("失败");
            // The cast gives null if the resource is missing or not a Texture2D.
            winOrLose.renderer.material.mainTexture = Resources.Load("_View_zhandoujiesuan/1") as Texture2D;
			PlaySounds.m_instance.StopMusicSound();
			PlaySounds.m_instance.PlayOther("fight_lose");
			ps3.Play();
        }
        else {
            isWinOrLose = true;
			taskStateCache _taskStateCache = new taskStateCache();
			_taskStateCache.Id = PublicBianLiang.xiaoguankaId;
			_taskStateCache.IsWin = true;
			bool isDuijinguo = false;
			// On a win, every fubenId record still marked lost is flipped to won in place. A new
			// won record is added only if nothing was flipped. Example: a single fubenId record
			// with IsWin true flips nothing, so a second record is appended.
			for(int i = 0; i < GameDatas.tServerUserData.taskStateCaches.Count; i ++)
			{
			    taskStateCache _st = (taskStateCache)GameDatas.tServerUserData.taskStateCaches[i];
			    if(_st.Id == PublicBianLiang.fubenId)
				{
					 if (_st.IsWin == false)
					 {
						_st.IsWin = true;
					    isDuijinguo = true;
					 }
				}
			}
			if(!isDuijinguo) {
				GameDatas.tServerUserData.taskStateCaches.Add(_taskStateCache);
			}
			Debug.Log("胜利 " + PublicBianLiang.xiaoguankaId);
            winOrLose.renderer.material.mainTexture = Resources.Load("_View_zhandoujiesuan/6") as Texture2D;
			PlaySounds.m_instance.StopMusicSound();
			PlaySounds.m_instance.PlayOther("fight_win");
			ps1.Play ();
			ps2.Play ();
        }
    }
    /// <summary>
    /// Replays the battle. panelType is set to RePlayCorp before Navigation runs. Because of that,
    /// Navigation sends no server command and initNavigationArray picks the replay arrays. Unlike
    /// the other two handlers, this one clears only m_queue and leaves dataBuffer alone. It then
    /// sends BattleReady 16 and BattleTypeStart 18 with a near-zero delay.
    /// </summary>
    public void ReButtonLisstener(IUIObject obj)
    {
        InitStars();
        GameTools.DoAnimation(_replayBtnSprite.gameObject, new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1.0f, 1.0f, 1.0f), 0.2f, 0);
		panelType = ( int)TeachStep.RePlayCorp;
        FightFactoryMgr.m_queue.Clear();
        FightFactoryMgr.m_instance.InitZhandou();
        Navigation();
        PlaySounds.m_instance.StopMusicSound();
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), (int)_Delegate.BattleReady, 16, this, null);
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), (int)_Delegate.BattleTypeStart, 18, this, null);
        ps1.Stop();
        ps2.Stop();
        ps3.Stop();
    }

    /// <summary>
    /// When the tutorial state is 1, this first sends new-user guide step 2. It then sets panelType
    /// to BackChengShi, resets the stars, sends BattleReady 16, and clears both fight buffers
    /// before InitZhandou.
    /// </summary>
    public void QdButtonLisstener(IUIObject obj)
    {
		int taskStep = GameDatas.tServerUserData._CMD_GR_TeachState.State;
		if(taskStep == 1) {
			Debug.LogWarning("点击征战结构确定按钮 taskStep " + taskStep);
			MessageDispatcher.Instance().DispatchMessage(0.0000000001f, -1, (int)_Delegate.OnNewUserGuide,2);
		}
		panelType = (int)TeachStep.BackChengShi;
		InitStars();
        GameTools.DoAnimation(_replayBtnSprite.gameObject, new Vector3(1.2f, 1.2f, 1.2f), new Vector3(1.0f, 1.0f, 1.0f), 0.2f, 0);
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), (int)_Delegate.BattleReady, 16, this, null);
        FightFactoryMgr.dataBuffer.Clear();
        FightFactoryMgr.m_queue.Clear();
        FightFactoryMgr.m_instance.InitZhandou();

		// A loss stops the music, opens city audio and sends BattleReady 17 after 2 seconds. A won
		// Single or More battle requests the Zhengzhan state instead. A win of any other listed
		// war type also sends BattleReady 17 after 2 seconds.
		if(!isWinOrLose) {
			PlaySounds.m_instance.StopMusicSound();
			CityAudioMgr.instance.OpenCity();
			MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
		}
        else {
            switch (Zhengzhan.warType)
            {
                case WarType.Single:
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(),
                                            (int)_Delegate.RequestZhengZhanState, 1, this, null);
                    break;
                case WarType.More:
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(),
                                            (int)_Delegate.RequestZhengZhanState, 1, this, null);
                    break;
                case WarType.SeeZhanBao:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
                case WarType.Tiaozhan:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
                case WarType.SeeGongLue:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
                case WarType.AttackUser:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
                case WarType.Email_See_ChiBiTeam:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
                case WarType.Email_See_GongCheng:
                    MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
                    break;
            }
        }
		// Runs after the messages are dispatched, with panelType already set to BackChengShi.
		Navigation();
        ps1.Stop();
        ps2.Stop();
        ps3.Stop();
    }

    /// <summary>
    /// Works like the confirm handler with two differences. When the tutorial state equals
    /// NewUserTask.ChengYuanZhiTaskId after a win, it clears TCHnum1, sets panelType to
    /// ZhaomuChengyuan and sends guide step 1. A win outside Single or More sends no BattleReady
    /// 17.
    /// </summary>
    public void ClButtonLisstener(IUIObject obj)
    {
		int taskStep = GameDatas.tServerUserData._CMD_GR_TeachState.State;
		if(taskStep == 1) {
			Debug.LogWarning("点击征战结构确定按钮 taskStep " + taskStep);
			MessageDispatcher.Instance().DispatchMessage(0.0000000001f, -1, (int)_Delegate.OnNewUserGuide,2);
		}
		if(taskStep == NewUserTask.ChengYuanZhiTaskId && isWinOrLose) {
			Debug.LogWarning("点击征战结构确定按钮 taskStep " + taskStep);
			GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1		= (byte)0;
			// With ZhaomuChengyuan, Navigation sends no server command. initNavigationArray then
			// sets only BringInPkg and DissMissBackPgk, so the other two arrays keep their earlier
			// values.
			panelType = ( int)TeachStep.ZhaomuChengyuan;
			MessageDispatcher.Instance().DispatchMessage(0.0000000001f, -1, (int)_Delegate.OnNewUserGuide,1);
		}
		else {
			panelType = ( int)TeachStep.BackChengShi;
		}
		InitStars();
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), (int)_Delegate.BattleReady, 16, this, null);
        FightFactoryMgr.dataBuffer.Clear();
        FightFactoryMgr.m_queue.Clear();
        FightFactoryMgr.m_instance.InitZhandou();
        if (!isWinOrLose)
        {
			PlaySounds.m_instance.StopMusicSound();
			CityAudioMgr.instance.OpenCity();
			MessageDispatcher.Instance().DispatchMessage(2f, this.ID(), (int)_Delegate.BattleReady, 17, this, null);
        }
        else
        {
            // Only Single and More request the Zhengzhan state. The other listed types send
            // nothing further here.
            switch (Zhengzhan.warType)
            {
                case WarType.Single:
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(),
                                            (int)_Delegate.RequestZhengZhanState, 1, this, null);
                    break;
                case WarType.More:
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(),
                                            (int)_Delegate.RequestZhengZhanState, 1, this, null);
                    break;
                case WarType.SeeZhanBao:
                    break;
                case WarType.Tiaozhan:
                    break;
                case WarType.SeeGongLue:
                    break;
                case WarType.AttackUser:
                    break;
                case WarType.Email_See_ChiBiTeam:
                    break;
                case WarType.Email_See_GongCheng:
                    break;
            }
        }
		Navigation();
        ps1.Stop();
        ps2.Stop();
        ps3.Stop();
    }

    /// <summary>
    /// Drops the result texture from the sprite's material. SetPicture loads a fresh one on its
    /// next call.
    /// </summary>
    public void Des()
    {
        winOrLose.renderer.material.mainTexture = null;
    }

	#region 随机导航介面体系 --------------------------------------
	/// <summary>
	/// Removes any protected-player sprite and rebuilds the panel arrays. For BackChengShi it then
	/// sends a server command chosen by war type. Command 15 with fubenId goes out for a lost
	/// Single or More battle and for SeeGongLue. Command 16 goes out for SeeZhanBao and Tiaozhan.
	/// </summary>
	public void Navigation() {
		if(instantiatePlayerProtected != null) {
			DesPlayerProtected();
		}
		// Must run before the ViewNavigation calls below, because it replaces the dictionaries
		// they read.
		initNavigationArray();
		XiaoID _xiaoId = new XiaoID();
		_xiaoId.xiaoId = PublicBianLiang.xiaoguankaId;
		switch(panelType) {
			case (int)TeachStep.RePlayCorp:
			break;
			case (int)TeachStep.BackChengShi:
	            switch (Zhengzhan.warType)
	            {
	                case WarType.Single:
	                    if (!isWinOrLose)
	                    {
							ClientToServer.m_instance.CmdToServer(this.ID(), 15, PublicBianLiang.fubenId);
	                    }
	                    break;
	                case WarType.More:
	                    if (!isWinOrLose)
	                    {
							ClientToServer.m_instance.CmdToServer(this.ID(), 15, PublicBianLiang.fubenId);
	                    }
	                    break;
	                case WarType.SeeZhanBao:
                        ClientToServer.m_instance.CmdToServer(this.ID(), 16);
                        Debug.LogWarning(" ITEM_QUEDING  SeeZhanBao");
	                    break;
                    case WarType.Tiaozhan:
                        ClientToServer.m_instance.CmdToServer(this.ID(), 16);
                        Debug.LogWarning(" ITEM_QUEDING  Tiaozhan");
                        break;
                    case WarType.SeeGongLue:
                        ClientToServer.m_instance.CmdToServer(this.ID(), 15, PublicBianLiang.fubenId);
                        Debug.LogWarning(" ITEM_QUEDING  SeeGongLue");
                        break;
                    case WarType.AttackUser:
                        Debug.LogWarning(" ITEM_QUEDING  AttackUser");
                        break;
                    case WarType.Email_See_ChiBiTeam:
                        // For the ChiBiTeam mail report, the mail scroll list refreshes its camera
                        // and no server command is sent.
                        Email.instance._emailScrollList.UpdateCamera();
                        Debug.LogWarning(" ITEM_QUEDING  Email_See_ChiBiTeam");
                        break;
                    case WarType.Email_See_GongCheng:
                        Debug.LogWarning(" ITEM_QUEDING  Email_See_GongCheng");
                        break;	
	            }
			break;
		}
        // The current panels are sent away using the back dismiss set first, and the next ones are
        // then brought in using the forward set.
        ViewNavigation(NAVIGATION_MESSAGE.CURRENT_NAVI, _DissMissBack);
        ViewNavigation(NAVIGATION_MESSAGE.NEXT_NAVI, _BringIn);
	}

	/// <summary>
	/// Chooses four panel id arrays from panelType, Zhengzhan.warType, isWinOrLose, isShowLoseNote
	/// and xiaoguankaType. It then wraps each array in a fresh dictionary under key 0. If no case
	/// matches, an array keeps its value from the previous call.
	/// </summary>
	public void initNavigationArray() {
		switch(panelType) {
			case (int)TeachStep.ZhaomuChengyuan :
				Debug.LogWarning("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
				BringInPkg				= new int[] {1, 23};
				DissMissBackPgk			= new int[] {66, 68, 67, 65};
			break;
			// Example: a lost Single battle with isShowLoseNote false brings in {59, 57, 77} and
			// dismisses {68, 67, 65}. The same battle won brings in {86, 87} and dismisses {68,
			// 67}.
			case (int)TeachStep.BackChengShi :
				switch(Zhengzhan.warType) {
					//邮件战报
					case WarType.Email_See_ChiBiTeam:
					case WarType.Email_See_GongCheng:
	                    //需要出现面板
	                    BringInPkg              = new int[] {36, 35};
	                    //需要消失面板
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {36, 35};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
					break;
					case WarType.AttackUser:
	                    BringInPkg              = new int[] {34, 31};
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {34, 31};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
	                break;
	                // SeeGongLue picks its dismiss set by xiaoguankaType. A value of 0 gives the
	                // set that starts with 68, and any other value gives the set that starts with
	                // 66.
	                case WarType.SeeGongLue:
	                    BringInPkg              = new int[] {59, 57};
	                    if (PublicBianLiang.xiaoguankaType == 0)
	                    {
	                        DissMissPkg = new int[] {68, 67, 65};
	                        DissMissBackPgk = new int[] {68, 67, 65};
	                    }
	                    else
	                    {
	                        DissMissPkg = new int[] {66, 67, 65};
	                        DissMissBackPgk = new int[] {66, 67, 65};
	                    }
	                    BringInBackPgk          = new int[] {59, 57};
	                    break;
					case WarType.Single:
						if(isWinOrLose) {
		                    BringInPkg              = new int[] {86, 87};
		                    BringInBackPgk          = new int[] {86, 87};
		                    DissMissPkg             = new int[] {68, 67};
		                    DissMissBackPgk         = new int[] {68, 67};
						}
						else {
							if(isShowLoseNote) {
			                    BringInPkg              = new int[] {59, 57};
			                    BringInBackPgk          = new int[] {59, 57};
							}
							else {
			                    BringInPkg              = new int[] {59, 57, 77};
			                    BringInBackPgk          = new int[] {59, 57, 77};
							}
		                    DissMissPkg             = new int[] {68, 67, 65};
		                    DissMissBackPgk         = new int[] {68, 67, 65};
						}
					break;
					// More mirrors Single but uses 66 in place of 68 in its dismiss sets.
					case WarType.More:
						if(isWinOrLose) {
		                    BringInPkg              = new int[] {86, 87};
		                    BringInBackPgk          = new int[] {86, 87};
		                    DissMissPkg             = new int[] {66, 67};
		                    DissMissBackPgk         = new int[] {66, 67};
						}
						else {
							if(isShowLoseNote) {
			                    BringInPkg              = new int[] {59, 57};
			                    BringInBackPgk          = new int[] {59, 57};
							}
							else {
			                    BringInPkg              = new int[] {59, 57, 77};
			                    BringInBackPgk          = new int[] {59, 57, 77};
							}
		                    DissMissPkg             = new int[] {66, 67, 65};
		                    DissMissBackPgk         = new int[] {66, 67, 65};
						}
					break;
	                case WarType.Tiaozhan:
	                case WarType.SeeZhanBao:
	                    BringInPkg              = new int[] {63, 15};
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {63, 15};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
	                    break;
				}
			break;
			// Case 22 copies the BackChengShi table except for Single and More. There, a win
			// brings in {59, 57} rather than {86, 87}, and only a loss without the note adds 77.
			case 22 :
				switch(Zhengzhan.warType) {
					//邮件战报
					case WarType.Email_See_ChiBiTeam:
					case WarType.Email_See_GongCheng:
	                    //需要出现面板
	                    BringInPkg              = new int[] {36, 35};
	                    //需要消失面板
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {36, 35};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
					break;
					case WarType.AttackUser:
	                    BringInPkg              = new int[] {34, 31};
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {34, 31};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
	                break;
	                case WarType.SeeGongLue:
	                    BringInPkg              = new int[] {59, 57};
	                    if (PublicBianLiang.xiaoguankaType == 0)
	                    {
	                        DissMissPkg = new int[] {68, 67, 65};
	                        DissMissBackPgk = new int[] {68, 67, 65};
	                    }
	                    else
	                    {
	                        DissMissPkg = new int[] {66, 67, 65};
	                        DissMissBackPgk = new int[] {66, 67, 65};
	                    }
	                    BringInBackPgk          = new int[] {59, 57};
	                    break;
					case WarType.Single:
						if(isShowLoseNote || isWinOrLose) {
		                    BringInPkg              = new int[] {59, 57};
		                    BringInBackPgk          = new int[] {59, 57};
						}
						else {
		                    BringInPkg              = new int[] {59, 57, 77};
		                    BringInBackPgk          = new int[] {59, 57, 77};
						}
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
					break;
					case WarType.More:
						if(isShowLoseNote || isWinOrLose) {
		                    BringInPkg              = new int[] {59, 57};
		                    BringInBackPgk          = new int[] {59, 57};
						}
						else {
		                    BringInPkg              = new int[] {59, 57, 77};
		                    BringInBackPgk          = new int[] {59, 57, 77};
						}
	                    DissMissPkg             = new int[] {66, 67, 65};
	                    DissMissBackPgk         = new int[] {66, 67, 65};
					break;
	                case WarType.Tiaozhan:
	                case WarType.SeeZhanBao:
	                    BringInPkg              = new int[] {63, 15};
	                    DissMissPkg             = new int[] {68, 67, 65};
	                    BringInBackPgk          = new int[] {63, 15};
	                    DissMissBackPgk         = new int[] {68, 67, 65};
	                    break;
				}
			break;
			// Replay brings in only id 0 and dismisses two ids: 66 and 67 for More, 68 and 67 for
			// the others. SeeGongLue again chooses by xiaoguankaType.
			case (int)TeachStep.RePlayCorp :
				switch(Zhengzhan.warType) {
					case WarType.Email_See_ChiBiTeam:
					case WarType.Email_See_GongCheng:
					case WarType.AttackUser:
					case WarType.Single:
	                case WarType.Tiaozhan:
	                case WarType.SeeZhanBao:
	                    //需要出现面板
	                    BringInPkg              = new int[] {0};
	                    //需要消失面板
	                    DissMissPkg             = new int[] {68, 67};
	                    BringInBackPgk          = new int[] {0};
	                    DissMissBackPgk         = new int[] {68, 67};
					break;
	                case WarType.SeeGongLue:
	                    BringInPkg              = new int[] {0};
	                    if (PublicBianLiang.xiaoguankaType == 0)
	                    {
	                        DissMissPkg = new int[] {68, 67};
	                        DissMissBackPgk = new int[] {68, 67};
	                    }
	                    else
	                    {
	                        DissMissPkg = new int[] {66, 67};
	                        DissMissBackPgk = new int[] {66, 67};
	                    }
	                    BringInBackPgk          = new int[] {0};
	                    break;
					case WarType.More:
	                    BringInPkg              = new int[] {0};
	                    DissMissPkg             = new int[] {66, 67};
	                    BringInBackPgk          = new int[] {0};
	                    DissMissBackPgk         = new int[] {66, 67};
					break;
				}
			break;
		}
		
		// New dictionaries are built on every call, so a dictionary handed to an earlier
		// ViewNavigation call is not changed.
		_BringIn		= new Dictionary<int, int[]>();
		_BringIn.Add(0, BringInPkg);
		_DissMiss		= new Dictionary<int, int[]>();
		_DissMiss.Add(0, DissMissPkg);

		_BringInBack	= new Dictionary<int, int[]>();
		_BringInBack.Add(0, BringInBackPgk);
		_DissMissBack	= new Dictionary<int, int[]>();
		_DissMissBack.Add(0, DissMissBackPgk);
	}
	#endregion
}
