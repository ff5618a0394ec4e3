/*
 * Panel shown after a lost battle, offering shortcuts to other game systems. Start builds the
 * state machine, registers entity ID 246 and binds the close button and the six shortcut buttons.
 * Each shortcut checks a main-quest step or a level gate read from GameDatas. If the check passes,
 * it sets panelType and calls Navigation; if not, it shows a dialogue and plays a click.
 * Navigation runs a per-target call, fills the navigation dictionaries through
 * initNavigationArray, and then dismisses and brings in panels through ViewNavigation. The close
 * button reads View_Result_Bg.isShowLoseNote to decide whether to leave at once or show a confirm
 * panel, whose two buttons are bound only while that panel is up.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoseNote : BaseGameEntity
{
    private StateMachine<LoseNote> m_pStateMachine;

    /// <summary>
    /// Every handler sets this before calling Navigation. Both Navigation's switch and
    /// initNavigationArray read it.
    /// </summary>
    [HideInInspector]
    public int panelType;
    #region UI主界面按钮按键响应
    public UIButton closeBtn;
    public UIButton zhuangbeiBtn;
    public UIButton xiangqianBtn;
    public UIButton shengjiBtn;
    public UIButton jinengBtn;
    public UIButton zhuanjingBtn;
    public UIButton tianfuBtn;
    #endregion
    #region lostNoteCloseNotepanel
    public UIPanelManager _losenoteclose_mgr;
    public UIButton _quedingBtn;
    public UIButton _quxiaoBtn;
    #endregion

    #region lostNoteCloseNotepanel

    /// <summary>
    /// Setting isShowLoseNote makes later clicks on the close button skip the confirm panel. Both
    /// handlers are removed here, so the next closeBtnDel can bind them again without stacking
    /// duplicates.
    /// </summary>
    void QueDingDel(IUIObject obj)
    {
        View_Result_Bg.m_instance.isShowLoseNote = true;
        panelType = (int)ViewType.LostNote;
        Navigation();
        _losenoteclose_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
        base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        _quedingBtn.RemoveValueChangedDelegate(QueDingDel);
        _quxiaoBtn.RemoveValueChangedDelegate(QuXiaoDel);
    }

    /// <summary>
    /// isShowLoseNote is left unchanged, so the next close shows the confirm panel again.
    /// </summary>
    void QuXiaoDel(IUIObject obj)
    {
        panelType = (int)ViewType.LostNote;
        Navigation();
        _losenoteclose_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
        base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
    }
    #endregion
	void Start () 
    {
        m_pStateMachine = new StateMachine<LoseNote>(this);
        base.SetID(246);

        //初始状态为Idle状态
        m_pStateMachine.SetGlobalStateState(LoseNote_Global.Instance());

        m_pStateMachine.SetCurrentState(LoseNote_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);

        #region 添加响应方法
        closeBtn.SetValueChangedDelegate(closeBtnDel);
        zhuangbeiBtn.SetValueChangedDelegate(ZB_Del);
        xiangqianBtn.SetValueChangedDelegate(XQ_Del);
        shengjiBtn.SetValueChangedDelegate(ShengJi_Del);
        jinengBtn.SetValueChangedDelegate(JN_Del);
        zhuanjingBtn.SetValueChangedDelegate(ZJ_Del);
        tianfuBtn.SetValueChangedDelegate(TF_Del);
        #endregion
    }
	
	void Update () 
    {
        m_pStateMachine.SMUpdate();
	}

    public StateMachine<LoseNote> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }


    #region 关闭 “主界面” 按钮的响应

    /// <summary>
    /// When the flag is set, the panel is left at once. Otherwise the confirm panel is brought in
    /// Backwards and its two buttons get their handlers.
    /// </summary>
    public void closeBtnDel(IUIObject obj)
    {
        if (View_Result_Bg.m_instance.isShowLoseNote)
        {
            panelType = (int)ViewType.LostNote;
            Navigation();
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
        else
        {
            _losenoteclose_mgr.BringIn("_losenoteclose_panel", UIPanelManager.MENU_DIRECTION.Backwards);
            _quedingBtn.SetValueChangedDelegate(QueDingDel);
            _quxiaoBtn.SetValueChangedDelegate(QuXiaoDel);
        }
    }
    #endregion

    #region "再也不提示”按钮的响应
    /// <summary>
    /// Behaves like QueDingDel, except that it neither dismisses the confirm panel nor removes its
    /// handlers.
    /// </summary>
    public void neverBtnDel(IUIObject obj)
    {
        View_Result_Bg.m_instance.isShowLoseNote = true;
        panelType = (int)ViewType.LostNote;
        Navigation();
        base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
    }
    #endregion

    #region 各个按钮的响应
    #region 跳转“装备”界面
    /// <summary>
    /// The shortcuts gate on cbMainJobLine: equipment needs 5, inlay 13, hero upgrade 2 and skills
    /// 3. For example, a value of 4 opens hero upgrade and skills but shows the dialogue for
    /// equipment. The click sound plays only on the refusal path.
    /// </summary>
    private void ZB_Del(IUIObject obj)
    {
        int _zhuXianID = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("主线任务的ID : " + _zhuXianID);
        if (_zhuXianID >= 5)
        {
            panelType = (int)ViewType.ZhuangBeiSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "完成主线任务[了解装备]后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #region 跳转“镶嵌”界面
    private void XQ_Del(IUIObject obj)
    {
        int _zhuXianID = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("主线任务的ID : " + _zhuXianID);
        if (_zhuXianID >= 13)
        {
            panelType = (int)ViewType.XiangQianSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "完成主线任务[宝石镶嵌]后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #region 跳转“英雄升级界面”
    private void ShengJi_Del(IUIObject obj)
    {
        int _zhuXianID = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("主线任务的ID : " + _zhuXianID);
        if (_zhuXianID >= 2)
        {
            panelType = (int)ViewType.YingXiongSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "完成主线任务[英雄升级]后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #region 跳转“技能”界面
    private void JN_Del(IUIObject obj)
    {
        int _zhuXianID = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("主线任务的ID : " + _zhuXianID);
        if (_zhuXianID >= 3)
        {
            panelType = (int)ViewType.JinengSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "完成主线任务[熟悉技能]后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #region 跳转专精界面
    private void ZJ_Del(IUIObject obj)
    {
        // dwLevel is cast to int before the comparison.
        int _playerScore = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        Debug.Log("角色的等级 : " + _playerScore);
        if (_playerScore >= 13)
        {
            panelType = (int)ViewType.ZhuanJingSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "角色等级大于等于13级后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #region 跳转天赋界面
    private void TF_Del(IUIObject obj)
    {
        int _playerScore = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        int _CollegeLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
        Debug.Log("角色的等级 : " + _playerScore);
        Debug.Log("试炼谷的等级 : " + _CollegeLevel);
        // Both conditions must hold. For example, level 12 with a college level of 9 is refused.
        if (_playerScore >= 10 && _CollegeLevel >= 10)
        {
            panelType = (int)ViewType.TianFuSys;
            Navigation();
        }
        else
        {
            base.dialogue(0, "角色等级大于等于10级,并且试炼谷等级大于等于10级后开启!");
            base.UpdataeGameAudio(MUSIC.Common_ButtonClick);
        }
    }
    #endregion
    #endregion
    #region 导航指令
    public void Navigation()
    {
        // The arrays are initialised first so that they match the current panelType before
        // ViewNavigation reads them below.
        initNavigationArray();
        // Equipment and inlay both call ZB_del, hero upgrade calls XL_del, and skills,
        // specialization and talent all call SLG_del. LostNote and any unlisted panelType call
        // nothing.
        switch ((ViewType)panelType)
        {
            case ViewType.LostNote:
                //do no thing
                break;

            #region 内置面板跳转,初始化
            #region 跳转装备界面,初始化
            case ViewType.ZhuangBeiSys:
                ItemSave.mInstance.ZB_del();
                break;
            #endregion

            #region 跳转镶嵌界面,初始化
            case ViewType.XiangQianSys:
                ItemSave.mInstance.ZB_del();
                break;
            #endregion

            #region 跳转英雄升级界面,初始化
            case ViewType.YingXiongSys:
                ArenaSave.mInstance.XL_del();
                break;
            #endregion

            #region 跳转技能界面,初始化

            case ViewType.JinengSys:
                BuildingLevelUp.mInstance.SLG_del();
                break;
            #endregion
			
			#region 跳转专精界面,初始化
            case ViewType.ZhuanJingSys:
                BuildingLevelUp.mInstance.SLG_del();
                break;
			#endregion
			
			#region 跳转天赋界面,初始化
            case ViewType.TianFuSys:
                BuildingLevelUp.mInstance.SLG_del();
                break;
			#endregion
            #endregion
        }

        // The back-dismiss set is dismissed first, then the forward bring-in set is brought in.
        // _DissMiss and _BringInBack are built but not passed here.
        base.ViewNavigation(NAVIGATION_MESSAGE.DissMissBack, _DissMissBack);
        base.ViewNavigation(NAVIGATION_MESSAGE.BringIn, _BringIn);

    }
    //初始化导航
    public void initNavigationArray()
    {
        switch ((ViewType)panelType)
        {
            #region 本界面
            // Every case dismisses 77, and the shortcut cases also dismiss 59 and 57. For any
            // panelType not listed, the arrays keep their earlier values.
            case ViewType.LostNote:

                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[1] { 77 };
                BringInBackPgk = new int[1] { 0 };
                DissMissBackPgk = new int[1] { 77 };
                break;
            #endregion

            #region 内置界面

            #region 跳转装备界面
            case ViewType.ZhuangBeiSys:
                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[3] { 77, 59, 57 };
                BringInBackPgk = new int[1] { 0 };
                DissMissBackPgk = new int[3] { 77, 59, 57 };
                break;
            #endregion
            #region 跳转镶嵌界面
            case ViewType.XiangQianSys:
                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[3] { 77, 59, 57 };
                BringInBackPgk = new int[1] { 0 };//点返回的时候压入的面板
                DissMissBackPgk = new int[3] { 77, 59, 57 };
                break;
            #endregion
            #region  跳转英雄升级界面
            // Hero upgrade is the only case that brings in more than one panel, namely 10, 15 and
            // 16. Every other case brings in 0.
            case ViewType.YingXiongSys:
                BringInPkg = new int[] { 10,15,16 };
                DissMissPkg = new int[] { 77, 59, 57 };
                BringInBackPgk = new int[] { 10,15,16 };
                DissMissBackPgk = new int[] { 77, 59, 57 };
                break;
            #endregion
            #region 跳转技能界面
            case ViewType.JinengSys:
                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[3] { 77, 59, 57 };
                BringInBackPgk = new int[1] { 0 };
                DissMissBackPgk = new int[3] { 77, 59, 57 };
                break;
            #endregion
			
			#region 跳转专精界面
			case ViewType.ZhuanJingSys:
                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[3] { 77, 59, 57 };
                BringInBackPgk = new int[1] { 0 };
                DissMissBackPgk = new int[3] { 77, 59, 57 };
                break;
			#endregion
			
			#region 跳转天赋界面
			case ViewType.TianFuSys:
                BringInPkg = new int[1] { 0 };
                DissMissPkg = new int[3] { 77, 59, 57 };
                BringInBackPgk = new int[1] { 0 };
                DissMissBackPgk = new int[3] { 77, 59, 57 };
                break;
			#endregion
            #endregion
        }
        // New dictionaries are created on every call, so adding key 0 never throws for a duplicate
        // key.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);

        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }
    #endregion
}
