using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;
/// <summary>
/// DissMissPkg, BringInPkg, _DissMiss, _BringIn, UpdataeGameAudio, ViewNavigation, ViewInitRadio
/// and SetID are not declared here and come from BaseGameEntity; the handlers below reuse those
/// shared fields instead of creating local packages.
/// </summary>
public class ViewNavigation : BaseGameEntity {
	public UIPanelManager _EffectMgr;
	public ZZXiao _zzXiao;
	public Activity _Activity;
	#region 显示所有的建筑
	 public static bool isDbugShowAllBuild = false;
	#endregion	
	#region 对话框管理器
    public UIPanelManager _ShowDialogueMgr;
	public UIButton _SDiaCancelButton;
	public UIButton _SDiaBackButton;	
	#endregion 

	#region 战争管理器
	public UIPanelManager _zhengzhan_bg_mgr;
	public UIPanelManager _zhengzhan_da_mgr;
	public UIPanelManager _zhengzhan_xiao_mgr;
	public UIPanelManager _jingong_gonglue_mgr;
	public UIPanelManager _zhengzhan_createduiwu_mgr;
	public UIPanelManager _zhengzhan_duiwuinfo_mgr;
	public UIPanelManager _genrensai_mgr;
	public UIPanelManager _zhengzhan_fbinfo_mgr;
	public UIPanelManager _zhengzhan_gonglue_mgr;
	public UIPanelManager _tongyong_mgr;
	public	UIPanelManager	_losenote_mgr;
	
	public UIPanelManager _view_fight_mgr;
	public UIPanelManager _view_more_mgr;
	public UIPanelManager _view_single_mgr;
	public UIPanelManager _view_result_bg_mgr;
	#endregion
	
	#region 活动管理器
	public UIPanelManager _huodongframe_mgr;
	public UIPanelManager _huodongjiangli_mgr;
	public UIPanelManager _haoyoujiangli_1_mgr;
	public UIPanelManager _haoyoujiangli_2_mgr;	
	public UIPanelManager _haoyoujiangli_mgr;
	public UIPanelManager _zhuanpan_mgr;
	public UIPanelManager _fanpai_mgr;
	#endregion 
	
	#region 建造树管理器
	public UIPanelManager _JianZhu_Bg_Tree_2_Mgr;
	#endregion

	/// <summary>
	/// Created in Start with this entity as owner; Update and HandleMessage both go through it, so
	/// neither may run before Start.
	/// </summary>
	StateMachine<ViewNavigation> m_pStateMachine;
	//导航管理首页routePkg结构如下 头部index 发放消息包括 48 、41、42 、43、、
	//3、 21、20
	//第二个索引为50 3  根据功能类型进行细分  50为主界面情式 3为其他界面样式
	//其界面详情分析如下：
	#region 建造界面
	/************建造界面导航管理说明*********************/
	//50 所有建造信息
	//23为主界面层，显示了所有显示的建造的信息的集合。其他层的显示和隐藏依此为基础
	//14 建造交易系统的显示
	//13 金钱系统的显示
	//16 声望系统的显示	
	//48 为进入建筑后主界面的背景
	//50 为和显示金钱声望该建造系统的元素
	//41 建筑头部显示
	//25 官职
	//28 政水
	//29 声望
	//30 食禄
	//31 墨法
    //15 交易系统
    //16 声望
    //13 金钱
	//12 建造主背景界面，
	//3 为其他背景界面样式
	//21其他背景显示部分包括 其他背景图片 例如 首页、交易系统 
	//20其他显示部分 18 19
    #region 建造界面背景
    public Dictionary<int, int[]> _ViewNavigation;
    public UIButton _back_btn;
    #endregion
    #region 魔法界面
    /************魔法界面导航管理说明*********************/
	//魔法显示的主层为 8 魔法书 ，魔法书背景 2  11 魔法书头部  
    //11为魔法书魔法气势头部界面，为优化策划说的雷同可能需要去掉将背景中展示内容显示到该背景中
	//头部的2中模式 a37区域选择的时候不出现金钱 b其他界面都出现
	//10为 魔法书官印部分，随魔法气势而判断以次显示
	//a 没有犯纪律v1
	//b 犯纪律v2
	// 9为魔法书用户信息部分
	//1 为导航栏亮起状态
    public UIButton _magic_book_back;
    //4 魔法书周为未亮起状态（后期策划取消八个对应的功能图标）
	//1 魔法书背景
    #endregion
    #region 图表界面
    /************图标管理说明*********************/
	//此管理主要涉及 谥号榜、排名榜、跨服排名
    public UIPanel _ChartsAnimationPanel;
	//为总体头部信息
    public UIButton _Charts_back;
    #endregion
    #region 公告界面
    /************公告界面*********************/
	//此模块主要包括三个按钮，背景，头部和关闭按钮

    public UIButton _GongGao_back;
    #endregion 

	#region 世界
	/************世界*********************/	
	public UIButton _World_back;
	#endregion 
	
	#region 导航至对话
	/************导航至对话 对话*********************/	
	public UIButton _Dialogue_Back;
	#endregion 

	#region 选择地区
	/************选择地区*********************/	
	public UIButton _AreaBack_Btn;
	#endregion 

	#region 邮件
	/************邮件*********************/
	public UIButton _EmailBack_Btn;
	#endregion 
	
	#region 查看用户
	/************查看用户*********************/
	public UIButton _lookUserBack_Btn;
	#endregion 
	
	#region 聊天
	/************聊天*********************/
	public UIButton _talkBack;
	#endregion 
	
	#region 卸装备
	public UIButton _EquipCommandDoffBack;
	public UIButton _DoffBackButton;
	#endregion 
	
	#region 换装备
	public UIButton _EquipCommandWearBack;
	public UIButton _WearBackButton;
	#endregion 
	
	#region 活动
	/************活动*********************/
	public UIButton _ActivityBack;
	#endregion 
	#region 帮助
	public	UIButton _HelpBack;
	public	UIButton _BackHelpButton;
	public 	UIPanelManager _helpMgr;
	
	#endregion 
	#region 主界面管理器
	//主界面，重要的是通过不管跳到任何界面都必须显住主界面，这样可以对显示不漏掉其他状态
	public ViewPrimary _view_primary;
	//主界面中心任务
	public TaskRemind _task_remind;
	#endregion 
	
	#region 升级管理器
	public UIPanelManager _level_mgr;
	#endregion 

	#region 官职管理器
	public UIPanelManager _GuanZhi_Mgr;
	#endregion 

	#region 政绩管理器
	public UIPanelManager _ZhengShui_Mgr;
	#endregion 
	
	#region 声望管理器
	public UIPanelManager _ShengWangs_Mgr;
	#endregion 
	
	#region 物品管理器
	public UIPanelManager _Wu_Pin_Mgr;
	#endregion 
	
	#region 装备管理器
	public UIPanelManager _Zhuang_Bei_Mgr;
	#endregion 
	
	#region 修炼管理器	
	public UIPanelManager _Xiu_Lian_Mgr;
	#endregion 
	
	#region 天赋管理器	
	public UIPanelManager _Tian_Fu_Mgr;
	#endregion 
	
	#region 技能管理器	
	public UIPanelManager _Ji_Neng_Mgr;
	#endregion 
	
	
	#region 专属管理器	
	public UIPanelManager _Zhuan_Shu_Mgr;
	#endregion 
	
	#region 穿装备提升管理器	
	public UIPanelManager _wear_equip_mgr;
	#endregion 
	
	#region 装备界面管理器	
	public UIPanelManager _doff_equip_mgr;
	#endregion 

	#region  建设界面
	public UIPanelManager _JianZhu_Navigation_Mgr;
	/// <summary>
	/// Tab order matters: index 0 Revenue_Save, 1 Govment_Save, 2 Repute, 3 Glorys, as paired in
	/// initJianZhuRadiobtn and setJianZhuRadioDelegate.
	/// </summary>
	public UIRadioBtn[] _JianZhu_Navigation_Btns;
	public RevenueSave _Revenue_Save;
	public GovmentSave _Govment_Save;
	public Repute _Repute;
	public ItemSave _ItemSave;
    #endregion 
	
	#region 魔法书界面
	public UIPanelManager _Magic_Navigation_Mgr;
	/// <summary>
	/// Index 0 skills, 1 talents, 2 item goods, 3 exclusive, 4 item equipment, following the
	/// handlers bound in setMagicBookRadioDelegate.
	/// </summary>
	public UIRadioBtn[] _Magic_Navigation_Btns;
	public College _college;	
    #endregion 
	
	/// <summary>
	/// 建筑主背景
	/// </summary>
    public UIPanelManager _JianZhu_Bg_Tree_Mgr;
	public UIPanelManager _JianZhu_Bg_Mgr;
	/// <summary>
	/// 魔法背景
	/// </summary>
    public UIPanelManager _Magic_Book_Mgr;
    public UIPanelManager _Magic_Book_User_Mgr;
	#region 任务界面管理器
	public UIPanelManager _Task_Navigation_Mgr;
	/// <summary>
	/// Index 0 main task, 1 daily job, 2 the Activity handler; indices 1 and 2 are unlocked by the
	/// main building level.
	/// </summary>
	public UIRadioBtn[] _Task_Navigation_Btns;
	public TaskInfo _task_info;
	public DayJob _day_job;
	public UIPanelManager _Task_Main_Mgr;
	public UIPanelManager _Task_Day_Mgr;	
    #endregion 
	
	#region 公告管理器
	public UIPanelManager _GongGao_Mgr;
	#endregion 
	
	#region 礼券管理器
	public UIPanelManager _Gift_Mgr;
	#endregion 
	
	#region 图表界面
	public UIPanelManager _Charts_Navigation_Mgr;
    public UIPanelManager _Charts_Mgr;
    #endregion 

	#region 粮食管理器
	public UIPanelManager _Food_Mgr;
	#endregion 
	
	#region 魔法管理器
	public UIPanelManager _MoFa_Mgr;
	#endregion 
	
	#region 世界界面
	public UIPanelManager _World_Mgr;
	public UIPanelManager _World_Back_Mgr;
	public UIPanelManager _World_Dia_Mgr;
	#endregion 

	#region 对话
	public UIPanelManager _Dialogue_Mgr;
	#endregion 
	#region 导航至选择区
	public UIPanelManager _AreaCity_Mgr;
	#endregion 

	#region 查看官员
	public UIPanelManager _World_Dia_LooK_Mgr;
	#endregion 
	#region 邮箱
	public UIPanelManager _Email_Mgr;
	/// <summary>
	/// Six tabs, indices 0 to 5, each bound to one Email filter handler in setEmailRadioDelegate.
	/// </summary>
	public UIRadioBtn[] _Email_Navigation_Btns;
	public Email _Email;
	public UIPanelManager _Eamil_Look_Mgr;
	public UIPanelManager _Email_ReSend_Mgr;
	public UIPanelManager _Email_Write_Mgr;
	
	#endregion   
	
	#region 建造队列
	public UIPanelManager _Jian_Zao_Dui_Lie_Mgr;
	#endregion 
	#region 指定目标阻拦管理器
	/// <summary>
	/// //从魔法书跳到各个模块中间层 魔法气势部分
	/// </summary>
	public UIPanelManager _MuBiao_Mgr;
	#endregion	
	#region 属性背景
	public UIPanelManager _AttributeBg_Mgr;
	#endregion 
	#region 活动界面管理器
	public UIPanelManager _Activity_Mgr;
	#endregion 
	#region 购买的管理器
	public UIPanelManager _Shop_Mgr;
	#endregion 
	
	#region 查看用户管理器
	public UIPanelManager _LookUser_Mgr;
	#endregion 
	#region 武将的升级管理器
	public UIPanelManager _EqLvUp_Mgr;
	#endregion 
	
	#region 主任务提示管理器
	public UIPanelManager _TaskRemind_Mgr;
	#endregion 
	#region 武将的升级管理器
	public UIPanelManager _Select_Occ_Mgr;
	#endregion 
	
	#region 聊天管理器
	public UIPanelManager _LiaoTian_Mgr;
	#endregion 
	#region 功勋管理器
	public UIPanelManager _Fruition_Mgr;
	#endregion 
	#region 威望管理器
	public Glorys _Glorys;
	public UIPanelManager _GlorysMgr;
	#endregion 
	#region 查看用户属性
	public UIPanelManager LookUserAttributeMgr;
	#endregion 
	#region 敕辟管理器
	public UIPanelManager ChiBiMgr;
	#endregion 
	
	#region 客服管理器
	public UIPanelManager CustomerServiceMgr;
	public UIPanelManager CustomerServiceNavigation;
	public GameHelp _GameHelp;
	public UIPanelManager _GameHelpMgr;
	/// <summary>
	/// Index 0 goes to the Email service view and index 2 to GameHelp; index 1 has no handler bound
	/// in this class.
	/// </summary>
	public UIRadioBtn[] _ServiceRadioButtons;
	
	#endregion /// <summary>
	/// 充值
	/// </summary>
	public UIPanelManager _GamePayMgr;
	#endregion 
	/// <summary>
	/// Shared by the wear and doff back buttons, so it closes both equipment panels whichever one
	/// is open.
	/// </summary>
	public void EquipCommandBack(IUIObject obj){
		base.UpdataeGameAudio(MUSIC.DIALOG_BACK);
		_wear_equip_mgr.Dismiss();
		_doff_equip_mgr.Dismiss();
	}
	/// <summary>
	/// The state machine gets its global state before its current Idle state, and SetID runs before
	/// RegisterEntity. All back-button delegates are attached here, so every button field must be
	/// assigned in the scene or Start fails at the first null one.
	/// </summary>
	void Start () {
		// Keeps the game loop, and with it the state machine, running while the application is not
		// focused.
		Application.runInBackground = true;
		m_pStateMachine = new	StateMachine<ViewNavigation>(this);
		SetID(3000);
		m_pStateMachine.SetGlobalStateState(ViewNavigation_Global.Instance());
		m_pStateMachine.SetCurrentState(ViewNavigation_Idle.Instance());
		EntityManager.Instance().RegisterEntity(this);
		_back_btn.SetValueChangedDelegate(BuildBackNagigation);
		_magic_book_back.SetValueChangedDelegate(MagicBackNavigation);
		_Charts_back.SetValueChangedDelegate(ChartBackNavigation);
		_GongGao_back.SetValueChangedDelegate(GongGaoBackNagigation);
		_World_back.SetValueChangedDelegate(WorldBackNavigation);
		_Dialogue_Back.SetValueChangedDelegate(DialogueBackNavigation);
		_AreaBack_Btn.SetValueChangedDelegate(AreaBackNvigation);
		_EmailBack_Btn.SetValueChangedDelegate(EmailBackNvigation);
		_lookUserBack_Btn.SetValueChangedDelegate(LookUserBackNvigation);
		_talkBack.SetValueChangedDelegate(talkBack);
		_SDiaCancelButton.SetValueChangedDelegate(DialogueMgrBackNavigation);
		_SDiaBackButton.SetValueChangedDelegate(DialogueMgrBackNavigation);
		_EquipCommandDoffBack.SetValueChangedDelegate(EquipCommandBack);
		_DoffBackButton.SetValueChangedDelegate(EquipCommandBack);
		_EquipCommandWearBack.SetValueChangedDelegate(EquipCommandBack);
		_WearBackButton.SetValueChangedDelegate(EquipCommandBack);
		_ActivityBack.SetValueChangedDelegate(ActivityBack);
		_HelpBack.SetValueChangedDelegate(HelpBack);
		_BackHelpButton.SetValueChangedDelegate(HelpBack);
	}
	/// <summary>
	/// Advances the state machine once per frame; the global and Idle states set in Start define
	/// what that does.
	/// </summary>
	void Update () {
		m_pStateMachine.SMUpdate();
	}
	
	public void HelpBack(IUIObject obj){
		Debug.Log("帮助关闭帮助关闭帮助关闭帮助关闭帮助关闭帮助关闭");
		_helpMgr.Dismiss();
	}
	public StateMachine<ViewNavigation>	GetFSM(){
		return m_pStateMachine;
	}
	
	/// <summary>
	/// Messages addressed to this entity are forwarded straight to the state machine, and its
	/// result is returned unchanged.
	/// </summary>
	public override	bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	#region 导航至故事对话中
	/// <summary>
	/// Bound to both the cancel and back buttons of the story dialogue, so either one closes
	/// _ShowDialogueMgr.
	/// </summary>
	public void DialogueMgrBackNavigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		_ShowDialogueMgr.Dismiss();
	}	
	#endregion
	
	#region 导航至公告背景
	/// <summary>
	/// Restores the primary view if needed before closing the notice panel.
	/// </summary>
	protected void GongGaoBackNagigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_GongGao_Mgr.Dismiss();
	}
	#endregion 
	#region 建造背景后导航(上到建造系统例如修炼界面，下到主界面)
	/// <summary>
	/// Takes one of three paths based on the button's Data: -4 or -3 step back out of the building
	/// screens without restoring the primary view and refresh ZZXiao HP or MP, 100 returns to the
	/// goods or equipment view named by _ItemSave.panelType, and anything else (including null)
	/// closes every building panel and restores the primary view.
	/// </summary>
	protected void BuildBackNagigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		Debug.Log("建筑关闭");
		// The cast runs on every call, so this handler must only be bound to a UIBtnChangePanel;
		// any other sender throws InvalidCastException.
		UIBtnChangePanel panel = (UIBtnChangePanel)obj;
		// Data holds an object, so a non-null value that is not a boxed int also throws at this
		// cast. The -4 case sends ids 59 and 57 with BRINGIN_MSG, closes the building panels
		// through buingBackNoPrimry, clears ZZXiao.IsZzXiaoChange and calls changeHp.
		if (obj.Data != null && (int)obj.Data == -4)
		{
			
			DissMissPkg = new int[]{59,57};
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			base.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG,_DissMiss);
			buingBackNoPrimry();
			ZZXiao.IsZzXiaoChange = false;
			_zzXiao.changeHp();
			// Resetting Data to 0 makes the next press take the full-close path in the final else.
			obj.Data = 0;
		}
		else if (obj.Data!=null&&(int)obj.Data == -3)
		{
			// Same as the -4 case except that it calls changeMp instead of changeHp.
			DissMissPkg = new int[]{59,57};
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			base.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG,_DissMiss);
			buingBackNoPrimry();
			ZZXiao.IsZzXiaoChange = false;
			_zzXiao.changeMp();
			obj.Data = 0;
		}
		else if (obj.Data != null && (int)panel.Data == 100)
		{
			// Here panel.Data is read, which is the same object as obj.Data. If panelType matches
			// no case, nothing is navigated, but Data is still reset below.
			Debug.Log("_ItemSave .panelType "+_ItemSave.panelType );
			switch (_ItemSave.panelType)
			{
			// For goods: dismiss ids 50, 14, 13 and 16, bring in 8, 15 and 12, clear
			// _ItemSave._dataTime, and reset the radio group of the goods panel. The dismiss
			// message is sent before the bring-in message.
			case HeadCheckoutPanel.LeftScene_ItemWuPin_Save:
			case HeadCheckoutPanel.LeftScene_ZhuangBeiWuPin:
				BringInPkg = new int[] {8,15,12};
				DissMissPkg = new int[] {50,14,13,16};
				_ItemSave._dataTime = 0;
				_DissMiss = new Dictionary<int, int[]>();
				_DissMiss.Add(0,DissMissPkg);
				_BringIn = new Dictionary<int, int[]>();
				_BringIn.Add(0,BringInPkg);
				base.ViewNavigation(NAVIGATION_MESSAGE.DISMISS_MSG,_DissMiss);
				base.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG, _BringIn);
				base.ViewInitRadio(NAVIGATION_MESSAGE.INITRADIO_MSG, PANEL_MGR_TYPE.WU_PIN_PANEL);
				Debug.Log("物品$$$$$$$$$$$$$$$");
				break;
			// For equipment, 16 moves from the dismiss list into the bring-in list next to 9, 15
			// and 12, and the radio group of the equipment panel is reset instead.
			case HeadCheckoutPanel.LeftScene_ZhuangBeiZhuangBei:
				Debug.Log("装备$$$$$$$$$$$$$$$");
				BringInPkg = new int[] {9,15,12,16};
				DissMissPkg = new int[] {50,14,13};
				_DissMiss = new Dictionary<int, int[]>();
				_DissMiss.Add(0,DissMissPkg);
				_BringIn = new Dictionary<int, int[]>();
				_BringIn.Add(0,BringInPkg);
				base.ViewNavigation(NAVIGATION_MESSAGE.DISMISS_MSG,_DissMiss);
				base.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG, _BringIn);
				base.ViewInitRadio(NAVIGATION_MESSAGE.INITRADIO_MSG, PANEL_MGR_TYPE.ZUANG_BEI_PANEL);
				break;
			default:
				break;
			}
			// Returns Data to 0 so a second press closes the building screens completely.
			panel.Data = 0;
			
		}
		else {
			// Full close. Unlike buingBackNoPrimry, it restores the primary view first when
			// needed.
			if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
			{
				_view_primary.bringAll();
			}
			_JianZhu_Bg_Tree_Mgr.Dismiss();
			_JianZhu_Bg_Mgr.Dismiss();
			_JianZhu_Navigation_Mgr.Dismiss();
			_ZhengShui_Mgr.Dismiss();
			_GuanZhi_Mgr.Dismiss();
			_ShengWangs_Mgr.Dismiss();
			_Food_Mgr.Dismiss();
			_MoFa_Mgr.Dismiss();
			_GlorysMgr.Dismiss();
		}
		

		
	}	
	#endregion
	 /// <summary>
	 /// Closes the same nine building-related managers as the full-close path of
	 /// BuildBackNagigation but leaves the primary view as it is. It is used by the -4 and -3
	 /// paths.
	 /// </summary>
	 public void buingBackNoPrimry(){
		_JianZhu_Bg_Tree_Mgr.Dismiss();
		_JianZhu_Bg_Mgr.Dismiss();
		_JianZhu_Navigation_Mgr.Dismiss();
		_ZhengShui_Mgr.Dismiss();
		_GuanZhi_Mgr.Dismiss();
		_ShengWangs_Mgr.Dismiss();
		_Food_Mgr.Dismiss();
		_MoFa_Mgr.Dismiss();
		_GlorysMgr.Dismiss();
	}
	/// <summary>
	/// Restores the primary view if needed, then closes the building managers. Compared with the
	/// full close, it dismisses _EqLvUp_Mgr instead of _GlorysMgr.
	/// </summary>
	public void GeminlaBackNavigation(){
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_JianZhu_Bg_Tree_Mgr.Dismiss();
		_JianZhu_Bg_Mgr.Dismiss();
		_JianZhu_Navigation_Mgr.Dismiss();
		_ZhengShui_Mgr.Dismiss();
		_GuanZhi_Mgr.Dismiss();
		_ShengWangs_Mgr.Dismiss();
		_Food_Mgr.Dismiss();
		_MoFa_Mgr.Dismiss();
		_EqLvUp_Mgr.Dismiss();
	}
	
	
	#region 魔法背景导航
	/// <summary>
	/// Works as a small Data-driven sequence. -1 steps back from the target layer (id 44) and sets
	/// Data to -2 or 0. -2 dispatches a message, sends 59 and 57 with BRINGIN_MSG and closes the
	/// magic panels without the primary view. Any other value closes everything. Example: press
	/// with -1 while ZZXiao.IsZzXiaoChange is true gives Data -2; the next press runs the -2 path
	/// and sets Data to 0; a third press does the full close.
	/// </summary>
	protected void MagicBackNavigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		Debug.Log("魔法关闭魔法关闭");
		if (obj.Data != null && (int)obj.Data == -2)
		{
			// The numeric arguments are passed through unchanged to MessageDispatcher.
			MessageDispatcher.Instance().DispatchMessage(0.0001f, -1, 233, 19,this, null, null);
			DissMissPkg = new int[]{59,57};
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			base.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN_MSG,_DissMiss);
			magicCloseNoPrimary();
			// Clearing the flag here means a later -1 press sets Data to 0 rather than -2, until
			// something sets the flag again.
			ZZXiao.IsZzXiaoChange = false;
			obj.Data = 0;
		}
		else if (obj.Data != null && (int)obj.Data == -1)
		{
			// _college.mubiaoBack() runs before id 44 is dismissed.
			DissMissPkg = new int[]{44};
			_DissMiss = new Dictionary<int, int[]>();
			_DissMiss.Add(0,DissMissPkg);
			_college.mubiaoBack();
			base.ViewNavigation(NAVIGATION_MESSAGE.DISMISS_MSG,_DissMiss);
			// The flag is read after mubiaoBack has run, so its value decides whether the next
			// press ends the ZZXiao step (-2) or goes straight to the full close (0).
			if (ZZXiao.IsZzXiaoChange)
			{
				obj.Data = -2;
			}
			else {
				obj.Data = 0;
			}
		}else
		{
			// Full close. Besides the set closed by magicClose, it also dismisses the
			// individual-contest panel, the merit, customer service and game-help managers.
			if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
			{
				_view_primary.bringAll();
			}
			_Magic_Book_Mgr.Dismiss();
			_Magic_Book_User_Mgr.Dismiss();
			_Magic_Navigation_Mgr.Dismiss();
			_Xiu_Lian_Mgr.Dismiss();
			_Wu_Pin_Mgr.Dismiss();
			_Zhuang_Bei_Mgr.Dismiss();
			_Tian_Fu_Mgr.Dismiss();
			_Ji_Neng_Mgr.Dismiss();
			_Zhuan_Shu_Mgr.Dismiss();
			_Task_Navigation_Mgr.Dismiss();
			_Task_Main_Mgr.Dismiss();
			_Task_Day_Mgr.Dismiss();
			_MuBiao_Mgr.Dismiss();
			_AttributeBg_Mgr.Dismiss();
			_Shop_Mgr.Dismiss();
			
			// This is the only manager in this class that is null-checked before use; when it is
			// present, GeRenSai.mInstance.Cancel_Invoke() and GeRenSai.Des() also run.
			if(_genrensai_mgr != null){
				_genrensai_mgr.Dismiss();
				GeRenSai.mInstance.Cancel_Invoke();
				GeRenSai.Des();
				
			}
			_Fruition_Mgr.Dismiss();
			CustomerServiceNavigation.Dismiss();
			CustomerServiceMgr.Dismiss();
			_EffectMgr.Dismiss();
			_GameHelpMgr.Dismiss();
		}
		
	}
	/// <summary>
	/// Same set of managers as magicClose, but without restoring the primary view; the -2 path of
	/// MagicBackNavigation calls it.
	/// </summary>
	public void magicCloseNoPrimary(){
		_Magic_Book_Mgr.Dismiss();
		_Magic_Book_User_Mgr.Dismiss();
		_Magic_Navigation_Mgr.Dismiss();
		_Xiu_Lian_Mgr.Dismiss();
		_Wu_Pin_Mgr.Dismiss();
		_Zhuang_Bei_Mgr.Dismiss();
		_Tian_Fu_Mgr.Dismiss();
		_Ji_Neng_Mgr.Dismiss();
		_Zhuan_Shu_Mgr.Dismiss();
		_Task_Navigation_Mgr.Dismiss();
		_Task_Main_Mgr.Dismiss();
		_Task_Day_Mgr.Dismiss();
		_MuBiao_Mgr.Dismiss();
		_AttributeBg_Mgr.Dismiss();
		_Shop_Mgr.Dismiss();
		_EffectMgr.Dismiss();
	}
	
	/// <summary>
	/// Has no sender argument and plays no sound, so other code can close the magic book screens
	/// directly; it restores the primary view first when needed.
	/// </summary>
	public void magicClose(){
		Debug.Log("魔法关闭 ");
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_Magic_Book_Mgr.Dismiss();
		_Magic_Book_User_Mgr.Dismiss();
		_Magic_Navigation_Mgr.Dismiss();
		_Xiu_Lian_Mgr.Dismiss();
		_Wu_Pin_Mgr.Dismiss();
		_Zhuang_Bei_Mgr.Dismiss();
		_Tian_Fu_Mgr.Dismiss();
		_Ji_Neng_Mgr.Dismiss();
		_Zhuan_Shu_Mgr.Dismiss();
		_Task_Navigation_Mgr.Dismiss();
		_Task_Main_Mgr.Dismiss();
		_Task_Day_Mgr.Dismiss();
		_MuBiao_Mgr.Dismiss();
		_AttributeBg_Mgr.Dismiss();
		_Shop_Mgr.Dismiss();
		_EffectMgr.Dismiss();
	}
	#endregion 
	#region 图表背景导航
	/// <summary>
	/// The animation panel is dismissed before the sound plays and the primary-view check runs; the
	/// chart navigation and chart managers are closed last.
	/// </summary>
	protected void ChartBackNavigation(IUIObject obj)
	{
		_ChartsAnimationPanel.Dismiss();
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_Charts_Navigation_Mgr.Dismiss();
		_Charts_Mgr.Dismiss();
	}  	
	#endregion
	#region 世界背景导航
	/// <summary>
	/// The button delegate just forwards to worldBack, which can also be called without a sender.
	/// </summary>
	public void WorldBackNavigation(IUIObject obj)
	{
		worldBack();
	}
	
	/// <summary>
	/// Besides the usual back sound, CityAudioMgr.instance.OpenCity() is called before the world
	/// panels are closed.
	/// </summary>
	public void worldBack()
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		CityAudioMgr.instance.OpenCity();
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
			{
				_view_primary.bringAll();
			}
		_World_Mgr.Dismiss();
		_World_Back_Mgr.Dismiss();
	}
	
	#endregion 
	#region 导航至对话
	public void DialogueBackNavigation(IUIObject obj)
	{
		dialogueBack();
	}
	
	/// <summary>
	/// Closes the dialogue, world dialogue and look-at-official managers together. It does not
	/// restore the primary view.
	/// </summary>
	public void dialogueBack()
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		_Dialogue_Mgr.Dismiss();
		_World_Dia_Mgr.Dismiss();
		_World_Dia_LooK_Mgr.Dismiss();
	}
	
	#endregion 
	#region 导航至选择区
	/// <summary>
	/// Unlike the other handlers, this one brings panels back in: after closing the area and
	/// dialogue managers it shows "_World_Panel" and "_World_Back_Panel" again, so the player lands
	/// back on the world screen.
	/// </summary>
	public void AreaBackNvigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		_AreaCity_Mgr.Dismiss();
		_Dialogue_Mgr.Dismiss();
		_World_Mgr.BringIn("_World_Panel");
		_World_Back_Mgr.BringIn("_World_Back_Panel");
	}
	
	#endregion 
	#region 邮件背景导航
	/// <summary>
	/// Restores the primary view if needed, then closes the mail list and all three mail sub-panels
	/// (look, resend and write).
	/// </summary>
	public void EmailBackNvigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
			{
				_view_primary.bringAll();
			}
		_Email_Mgr.Dismiss();
		_Eamil_Look_Mgr.Dismiss();
		_Email_ReSend_Mgr.Dismiss();
		_Email_Write_Mgr.Dismiss();
	}
	#endregion 
	#region 查看用户
	/// <summary>
	/// Only closes the user view; the primary view is left as it is.
	/// </summary>
	public void LookUserBackNvigation(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		_LookUser_Mgr.Dismiss();
	}
	#endregion 
	#region 聊天
	/// <summary>
	/// Only closes the chat manager.
	/// </summary>
	public void talkBack(IUIObject obj)
	{
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		_LiaoTian_Mgr.Dismiss();
	}
	#endregion 
	#region 活动
	/// <summary>
	/// Restores the primary view if needed before closing the activity manager.
	/// </summary>
	public void ActivityBack(IUIObject obj){
		base.UpdataeGameAudio(	MUSIC.DIALOG_BACK);
		if (_view_primary.ActiveTransBtn.StateName != "ShowPrimary")
		{
			_view_primary.bringAll();
		}
		_Activity_Mgr.Dismiss();
	}
	#endregion 
	/// <summary>
	/// 初始化
	/// </summary>
	public void initJianZhuRadiobtn(){
		// The loop runs to the array length and the switch handles only indices 0 to 3. A shorter
		// array touches only the indices it has, and extra entries are ignored. Each shown button
		// is set to false and its handler is detached, ready for setJianZhuRadioDelegate to attach
		// it again.
		for (int i = 0; i < _JianZhu_Navigation_Btns.Length; i++) {
			switch (i) {
				
			case 0:
				_JianZhu_Navigation_Btns[0].Value = false;
				_JianZhu_Navigation_Btns[0].RemoveValueChangedDelegate(_Revenue_Save.RevenueSaveRadioDelegate);
				break;
			case 1:
				// Tabs 1 and 3 are shown when cbMainJobLine + 1 > 16 or the debug flag is on. For
				// example, 15 gives 16 and the tab is hidden; 16 gives 17 and it is shown. A
				// hidden button keeps its current Value and handler.
				if (GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine + 1 > 16 || DebugShowAll.isShowAllBuildingDebug)
				{
					_JianZhu_Navigation_Btns[1].Value = false;
					_JianZhu_Navigation_Btns[1].RemoveValueChangedDelegate(_Govment_Save.GovmentSaveRadioDelegate);
					_JianZhu_Navigation_Btns[1].gameObject.SetActiveRecursively(true);
				}else {
					_JianZhu_Navigation_Btns[1].gameObject.SetActiveRecursively(false);
				}
				break;
			case 2:
				_JianZhu_Navigation_Btns[2].Value = false;
				_JianZhu_Navigation_Btns[2].RemoveValueChangedDelegate(_Repute.ReputeSaveRadioDelegate);
				break;			
			case 3:
				if (GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine + 1 > 16 || DebugShowAll.isShowAllBuildingDebug)
				{
					_JianZhu_Navigation_Btns[3].Value = false;
					_JianZhu_Navigation_Btns[3].RemoveValueChangedDelegate(_Glorys.GlorysSaveRadioDelegate);
					_JianZhu_Navigation_Btns[3].gameObject.SetActiveRecursively(true);
				}else {
					_JianZhu_Navigation_Btns[3].gameObject.SetActiveRecursively(false);
				}
				break;
				
			default:
				break;
			}
		}

	}
	/// <summary>
	/// 设置各按钮点击代理
	/// </summary>
	public void setJianZhuRadioDelegate(){
		// Indexes 0 to 3 directly, so the array needs at least four entries. Handlers are attached
		// to hidden tabs as well.
		_JianZhu_Navigation_Btns[0].SetValueChangedDelegate(_Revenue_Save.RevenueSaveRadioDelegate);
			_JianZhu_Navigation_Btns[1].SetValueChangedDelegate(_Govment_Save.GovmentSaveRadioDelegate);
		_JianZhu_Navigation_Btns[2].SetValueChangedDelegate(_Repute.ReputeSaveRadioDelegate);
		_JianZhu_Navigation_Btns[3].SetValueChangedDelegate(_Glorys.GlorysSaveRadioDelegate);
	}
	/// <summary>
	/// 魔法书
	/// </summary>
	public void iniMagicRadiobtn()
	{
		// Same pattern as initJianZhuRadiobtn for five tabs. Each tab has its own unlock rule, and
		// DebugShowAll.isShowAllBuildingDebug shows all of them.
		for (int i = 0; i < _Magic_Navigation_Btns.Length; i++){
			switch (i){
			case 0:
				// Tab 0 needs cbMainJobLine above 1, so values 0 and 1 keep it hidden.
				if (GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine > 1 || 
                    DebugShowAll.isShowAllBuildingDebug)
				{
					_Magic_Navigation_Btns[0].Value = false;
					_Magic_Navigation_Btns[0].RemoveValueChangedDelegate(_college.JiNengRadioDelegate);
					_Magic_Navigation_Btns[0].gameObject.SetActiveRecursively(true);
				}else {
					_Magic_Navigation_Btns[0].gameObject.SetActiveRecursively(false);
				}
				break;
			case 1:
                // && binds tighter than ||, so this reads (level >= 10 and college level >= 10) or
                // debug. For example, level 12 with college level 9 stays hidden unless debug is
                // on.
                if((int)GameDatas.tServerUserData.c_gr_l.dwLevel >= 10 && 
                    GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel >= 10 || 
                    DebugShowAll.isShowAllBuildingDebug)
				{
					_Magic_Navigation_Btns[1].Value = false;
					_Magic_Navigation_Btns[1].RemoveValueChangedDelegate(_college.TianFuRadioDelegate);
					_Magic_Navigation_Btns[1].gameObject.SetActiveRecursively(true);
				}else {
					_Magic_Navigation_Btns[1].gameObject.SetActiveRecursively(false);
				}
				break;
			case 2:
                // Tabs 2 and 4 share the threshold cbMainJobLine >= 4.
                if (GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine >= 4 || 
                    DebugShowAll.isShowAllBuildingDebug)
				{
					_Magic_Navigation_Btns[2].Value = false;
					_Magic_Navigation_Btns[2].RemoveValueChangedDelegate(_ItemSave.ItemWuPinSaveRadioDelegate);
					_Magic_Navigation_Btns[2].gameObject.SetActiveRecursively(true);
				}else {
					_Magic_Navigation_Btns[2].gameObject.SetActiveRecursively(false);
				}
				break;
			case 3:
				// Tab 3 depends only on player level: 13 or higher.
				if ((int)GameDatas.tServerUserData.c_gr_l.dwLevel >= 13 || 
                    DebugShowAll.isShowAllBuildingDebug)
				{
					_Magic_Navigation_Btns[3].Value = false;
					_Magic_Navigation_Btns[3].RemoveValueChangedDelegate(_college.ZhuanShuRadioDelegate);
					_Magic_Navigation_Btns[3].gameObject.SetActiveRecursively(true);
				}else {
					_Magic_Navigation_Btns[3].gameObject.SetActiveRecursively(false);
				}
				break;
			case 4:
                if (GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine >= 4 || 
                    DebugShowAll.isShowAllBuildingDebug)
				{
					_Magic_Navigation_Btns[4].Value = false;
					_Magic_Navigation_Btns[4].RemoveValueChangedDelegate(_ItemSave.ItemZhuangBeiSaveRadioDelegate);
					_Magic_Navigation_Btns[4].gameObject.SetActiveRecursively(true);
				}else {
					_Magic_Navigation_Btns[4].gameObject.SetActiveRecursively(false);
				}
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// 设置按钮导航代理
	/// </summary>
	public void setMagicBookRadioDelegate(){
		// Indexes 0 to 4 directly, so the array must have five entries.
		_Magic_Navigation_Btns[0].SetValueChangedDelegate(_college.JiNengRadioDelegate);
		_Magic_Navigation_Btns[1].SetValueChangedDelegate(_college.TianFuRadioDelegate);
		_Magic_Navigation_Btns[2].SetValueChangedDelegate(_ItemSave.ItemWuPinSaveRadioDelegate);
		_Magic_Navigation_Btns[3].SetValueChangedDelegate(_college.ZhuanShuRadioDelegate);
		_Magic_Navigation_Btns[4].SetValueChangedDelegate(_ItemSave.ItemZhuangBeiSaveRadioDelegate);
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void iniTaskRadiobtn(){
		// Index 0 is always cleared. Tabs 1 and 2 are shown with Hide(false) or hidden with
		// Hide(true), based on cbMainLevel.
		for (int i = 0; i < _Task_Navigation_Btns.Length; i++) {
			switch (i) {
				
			case 0:
				_Task_Navigation_Btns[0].Value = false;
				_Task_Navigation_Btns[0].RemoveValueChangedDelegate(_task_info.TaskMainRadioDelegate);
				break;
			case 1:
				// Tab 1 appears at main level 15 or higher. In the else branch the Activity
				// handler is removed from button 2, not button 1.
				int num2 = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
				Debug.Log("iniTaskRadiobtn "+num2);
				if (num2 >= 15){
					_Task_Navigation_Btns[1].Hide(false);
					_Task_Navigation_Btns[1].Value = false;
					_Task_Navigation_Btns[1].RemoveValueChangedDelegate(_day_job.TaskDayRadioDelegate);
				}else {
					_Task_Navigation_Btns[1].Hide(true);
					_Task_Navigation_Btns[2].RemoveValueChangedDelegate(_Activity.MagicBookBtnDelegate);
				}
				break;
			case 2:
				// Tab 2 appears at main level 20 or higher, and its Activity handler is removed in
				// both branches. For example, level 17 shows tab 1 and hides tab 2.
				int num = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
				if (num >= 20){
					_Task_Navigation_Btns[2].Hide(false);
					_Task_Navigation_Btns[2].Value = false;
					_Task_Navigation_Btns[2].RemoveValueChangedDelegate(_Activity.MagicBookBtnDelegate);
				}else {
					_Task_Navigation_Btns[2].Hide(true);
					_Task_Navigation_Btns[2].RemoveValueChangedDelegate(_Activity.MagicBookBtnDelegate);
				}
				break;		
			default:
				break;
			}
		}
	}
	/// <summary>
	/// 设置 各按钮添加代理
	/// </summary>
	public void setTaskRadioDelegate(){
		// Indexes 0 to 2 directly, so the array must have three entries.
		_Task_Navigation_Btns[0].SetValueChangedDelegate(_task_info.TaskMainRadioDelegate);
		_Task_Navigation_Btns[1].SetValueChangedDelegate(_day_job.TaskDayRadioDelegate);
		_Task_Navigation_Btns[2].SetValueChangedDelegate(_Activity.MagicBookBtnDelegate);
	}
	
	#region 邮箱
	/// <summary>
	/// 初始化
	/// </summary>
	public void initEmailRadioBtn(){
		// All six mail tabs are always visible. Each one is cleared and its filter handler
		// detached, with no unlock check.
		for (int i = 0; i < _Email_Navigation_Btns.Length; i++) {
			switch (i) {
				
			case 0:
				_Email_Navigation_Btns[0].Value = false;
				_Email_Navigation_Btns[0].RemoveValueChangedDelegate(_Email.radioAllEmails);
				break;
			case 1:
				_Email_Navigation_Btns[1].Value = false;
				_Email_Navigation_Btns[1].RemoveValueChangedDelegate(_Email.radioSystemEmails);
				break;
			case 2:
				_Email_Navigation_Btns[2].Value = false;
				_Email_Navigation_Btns[2].RemoveValueChangedDelegate(_Email.radioUserEmails);
				break;
			case 3:
				_Email_Navigation_Btns[3].Value = false;
				_Email_Navigation_Btns[3].RemoveValueChangedDelegate(_Email.radioSaveEmails);
				break;
			case 4:
				_Email_Navigation_Btns[4].Value = false;
				_Email_Navigation_Btns[4].RemoveValueChangedDelegate(_Email.radioDeleteEmails);
				break;
			case 5:
				_Email_Navigation_Btns[5].Value = false;
				_Email_Navigation_Btns[5].RemoveValueChangedDelegate(_Email.radioCusterSericeEmails);
				break;			
			default:
				break;
			}
		}

	}
	/// <summary>
	/// 设置按钮代理
	/// </summary>
	public void setEmailRadioDelegate(){
		// Unlike the other set* methods, this one goes through a loop and switch, so a shorter
		// array does not fail; it only binds the indices that exist.
		for (int i = 0; i < _Email_Navigation_Btns.Length; i++) {
			switch (i) {
				
			case 0:
				_Email_Navigation_Btns[0].SetValueChangedDelegate(_Email.radioAllEmails);
				break;
			case 1:
				_Email_Navigation_Btns[1].SetValueChangedDelegate(_Email.radioSystemEmails);
				break;
			case 2:
				_Email_Navigation_Btns[2].SetValueChangedDelegate(_Email.radioUserEmails);
				break;
			case 3:
				_Email_Navigation_Btns[3].SetValueChangedDelegate(_Email.radioSaveEmails);
				break;
			case 4:
				_Email_Navigation_Btns[4].SetValueChangedDelegate(_Email.radioDeleteEmails);
				break;
			case 5:
				_Email_Navigation_Btns[5].SetValueChangedDelegate(_Email.radioCusterSericeEmails);
				break;			
			default:
				break;
			}
		}			
		
	}
	#endregion
	
	
	#region 客服
		public void initCustemServiceRadio(){
		// Clears tabs 0 to 2. Only 0 and 2 have a handler detached, matching
		// setCustemServiceRadio.
		for (int i = 0; i < _ServiceRadioButtons.Length; i++) {
			switch (i) {
				
			case 0:
				_ServiceRadioButtons[0].Value = false;
				_ServiceRadioButtons[0].RemoveValueChangedDelegate(_Email.radioForServiceNavigation);
				break;
			// Index 1 is only reset to false; no handler is detached or attached for it in either
			// method.
			case 1:
				_ServiceRadioButtons[1].Value = false;
				break;
			case 2:
				_ServiceRadioButtons[2].Value = false;
				_ServiceRadioButtons[2].RemoveValueChangedDelegate(_GameHelp.GameHelpNavigationRadio);
				break;			
			default:
				break;
			}			
		}

	}
		/// <summary>
		/// 设置客服代理
		/// </summary>
		public void setCustemServiceRadio(){
			// Binds index 0 to the Email service navigation handler and index 2 to the GameHelp
			// handler. Using the loop means a shorter array does not throw.
			for (int i = 0; i < _ServiceRadioButtons.Length; i++) {
				switch (i) {
					
				case 0:
					_ServiceRadioButtons[0].SetValueChangedDelegate(_Email.radioForServiceNavigation);
					break;
				case 1:
					break;
				case 2:
				_ServiceRadioButtons[2].SetValueChangedDelegate(_GameHelp.GameHelpNavigationRadio);
					break;			
				default:
					break;
				}	
				
			}
		
		}
	#endregion
	
}
