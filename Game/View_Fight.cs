/*
 * Drives the fight screen: a state machine ticks each frame and receives every message sent to
 * this entity, while two sprites, bg and bg_frame, show background textures loaded from Resources.
 * Awake publishes the instance, and Start builds the state machine, registers the entity and
 * clears both textures. Update hides any sprite whose texture is null, so whatever SetBg_1,
 * SetBg_2 or SetBg_3 leaves null stays hidden. ShiFangBg undoes a fight by clearing textures and
 * animation tables, unloading unused assets and restoring the task button.
 */
using UnityEngine;

public class View_Fight : BaseGameEntity
{
	public UIButton _taskButton;
	
	private StateMachine<View_Fight> m_pStateMachine;
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other code reaches.
	/// </summary>
	public static View_Fight m_instance;

	public SimpleSprite bg;
	public SimpleSprite bg_frame;
	public GameObject allAnimParent;
	[HideInInspector]
	public GameObject[] allAnims;
	public UIButton quickExit; // 快捷退出

	#region Awake ,Start
	void Awake()
	{
		// Awake runs before any Start, so other components can already read m_instance in their
		// own Start.
		View_Fight.m_instance = this;
	}

	// Use this for initialization
	void Start()
	{
		m_pStateMachine = new StateMachine<View_Fight> (this);
		// The ID is set before RegisterEntity below, so the entity carries it when registered.
		SetID ((int)EntityNameType.StaticEntity_View_Fight);

		// The global state comes first, then the idle state becomes the current state.
		m_pStateMachine.SetGlobalStateState (View_Fight_Global.Instance ());
		m_pStateMachine.SetCurrentState (View_Fight_Idle.Instance ());

		EntityManager.Instance ().RegisterEntity (this);
		quickExit.SetValueChangedDelegate(	QuickExitListener);

		// With both textures cleared, the first Update hides both sprites until a SetBg call
		// assigns new ones.
		bg.renderer.material.mainTexture = null;
		bg_frame.renderer.material.mainTexture = null;
	}
	#endregion

	void Update ()
	{
		m_pStateMachine.SMUpdate ();
		// Resources.Load cast with "as Texture2D" yields null on a missing path, so a failed load
		// also ends with the sprite hidden.
		if (bg_frame.renderer.material.mainTexture == null) 
		{
			bg_frame.gameObject.active = false;
		}
		if (bg.renderer.material.mainTexture == null) 
		{
			bg.gameObject.active = false;
		}
	}
	#region Function

	public StateMachine<View_Fight> GetFSM ()
	{
		return m_pStateMachine;
	}

	/// <summary>
	/// Every telegram goes straight to the state machine, and its result says whether it was
	/// handled.
	/// </summary>
	public override bool HandleMessage (Telegram telegram)
	{
		return m_pStateMachine.HandleMessage (telegram);
	}

	public void QuickExitListener (IUIObject obj)
	{
		//--- 还原颜色
		if (bg.Color == Color.black || bg_frame.Color == Color.black)
		{
			// Both colours are reset to white when either sprite is black.
			bg.Color = Color.white;
			bg_frame.Color = Color.white;
			Debug.Log ("@@@@@@@@@@@@@@@@@@@@@$$$$$$$$$$$$$$$$$$$$$&&&&&&&&&&&&&&&%%%%%%%%%%%%%%%%%%%%%%%");
		}
		// Sends MsgLoadScene from this entity's ID to the ZhounMoMgr entity after a 0.0001 delay.
		MessageDispatcher.Instance ().DispatchMessage(
			0.0001f,
			this.ID (),
			(int)EntityNameType.StaticEntity_View_ZhounMoMgr,
			(int)MessageType.MsgLoadScene,
			this,
			null,
			null);
	}

	//清理anim
	public void Des()
	{
		// FindGameObjectsWithTag returns only active objects, so inactive tagged objects are not
		// destroyed.
		allAnims = GameObject.FindGameObjectsWithTag ("anim");
		
		for(int i = 0;i< allAnims.Length ;i++)
		{
			// Object.Destroy takes effect at the end of the current frame, not immediately.
			UnityEngine.Object.Destroy(allAnims[i].gameObject);
		}
	}

	public void SetBg_1(int itemId)
	{
		string bg_path = string.Empty;

		// Item IDs pair as n and n+11 for 1 to 8, so 12 loads huangjin_1 for bg and huangjin_2 for
		// the frame.
		if (itemId == 1 || itemId == 12) //黄巾
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/huangjin_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
			
		}
		else if (itemId == 2 || itemId == 13) //巨寇
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/jushou_";
			bg.renderer.material.mainTexture =   Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 3 || itemId == 14) //山贼
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/shanzei_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 4 || itemId == 15) //莫贺
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/moku_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 5 || itemId == 16) //南蛮
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/nanman_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 6 || itemId == 17) //乌丸
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/wuwan_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 7 || itemId == 18) //匈奴
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/xiongnu_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 8 || itemId == 19) //西鄂
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/xiee_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else if (itemId == 9 || itemId == 10 || itemId == 11 || itemId == 20 || itemId == 21 || itemId == 22) // 试炼
		{
			bg_path = "_View_ZhengZhan/_view_zhanbao/shilian_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture =
				Resources.Load(bg_path+"2") as Texture2D;
		}
		else
		{
			// Any other ID, such as 0 or 23, gets chibi_1, and with the frame texture left null
			// Update hides bg_frame.
			bg_path = "_View_ZhengZhan/_view_zhanbao/chibi_";
			bg.renderer.material.mainTexture =
				Resources.Load(bg_path+"1") as Texture2D;
			
			
			bg_frame.renderer.material.mainTexture = null;
			
		} 
	}

	public void SetBg_2()
	{
		string bg_path = string.Empty;
		// SetBg_2 always loads the jingjichang_ pair, whatever state the view is in.
		bg_path = "_View_ZhengZhan/_view_zhanbao/jingjichang_";
		bg.renderer.material.mainTexture =
			Resources.Load(bg_path+"1") as Texture2D;
		
		
		bg_frame.renderer.material.mainTexture =
			Resources.Load(bg_path+"2") as Texture2D;
	}
	public void SetBg_3()
	{
		string bg_path = string.Empty;
		// SetBg_3 always loads the chengchi_ pair.
		bg_path = "_View_ZhengZhan/_view_zhanbao/chengchi_";
		bg.renderer.material.mainTexture =
			Resources.Load(bg_path+"1") as Texture2D;
		
		
		bg_frame.renderer.material.mainTexture =
			Resources.Load(bg_path+"2") as Texture2D;
	}

	/// <summary>
	/// 替换战势背景 for 退出副本 
	/// </summary>
	public void ShiFangBg()
	{
		bg.renderer.material.mainTexture = null;
		
		bg_frame.renderer.material.mainTexture = null;
		
		// Both animation tables are cleared before UnloadUnusedAssets, so their references no
		// longer keep those assets loaded.
		FightFactoryMgr.m_instance._animTable.Clear();
		
		GeRenSai.mInstance._animTable.Clear();
		
		Resources.UnloadUnusedAssets();
		
		Debug.LogWarning("战斗中的资源全部释放！！！");
		
		// Enables the task button and shows it again once the fight resources are released.
		_taskButton.controlIsEnabled = true;
		_taskButton.Hide(false);
	}
	#endregion
}
