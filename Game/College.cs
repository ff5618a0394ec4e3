/*
 * Runs the college screens: skill table and equip slots, talents, and exclusive skills. Each
 * screen is built by reading rows from the local SQLite tables DT_SkllDtl and DT_Talent and
 * checking them against the player's data in GameDatas.tServerUserData. User input either fills a
 * request struct (cmd_gr_skillchange, cmd_gr_skillLearnSz, _learn_* or _talent_id) and calls
 * CmdToServer, or sets wSubCode and switches the state machine to College_Send. The rebuild
 * methods then redraw from GameDatas. The shared field delegateType selects which panel transition
 * runs once a rebuild finishes. _ji_Neng_Array holds the skill table's entries in the order its
 * buttons show them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public partial class College : BaseGameEntity
{
    /// <summary>
    /// Receives the confirm action when the dialog's enter button carries Data 3;
    /// enterButtonDelegate then calls SendToData on it.
    /// </summary>
    public ItemSell _itemSell;
    public UIPanel _zhuanShuPanel;
    public UIPanel _jinengPanel;
    public UIPanel _tianFuPanel;
    /// <summary>
    /// One shared yes/no dialog. Before it is brought in, _enterButton.Data is set to the action
    /// that confirming should run: 1 for a talent, 2 for an exclusive skill.
    /// </summary>
    public UIPanelManager _SkillLearnTwoEnter;

    public UIButton _canlButton;
    public UIButton _enterButton;
    public SpriteText _TwoEnterText;

    public UIButton CleanSkills;

    public GameObject _SkillDragItem;       //拖动的技能表item
    public GameObject _SkillDragObj;        //当前拖动技能Btn
    /// <summary>
    /// College level needed to unlock each equip slot. Entry i is compared with cbCollegeLevel and
    /// drives SkillBtns[i] and _SkillText[i], so this array must not be longer than either of them.
    /// </summary>
    public int[] SkillsItemOpen;            //技能插槽开启的记录的等级   

    public SetContinatMul _JiNengSetContinatMul;      //技能属性
    public SetContinatMul _ZhuAnShuSetContinatMul;     //专属

    public SetContinat _SetContinat;                //技能属性

    public SimpleSprite _TanlentSprite;         //天赋名
    public SpriteText _TanlentName;             //详细属性

    public SimpleSprite _TalentSpriteZ1;

    public bool talentIsHiden = false;//天赋透明度
    public bool isChangeSkill = false;

    /// <summary>
    /// Stays null until talent data is present. While it has no value, Navigation and
    /// NavigationBack request talent info (sub-code 3) instead of drawing the talent panel.
    /// </summary>
    public CMD_GR_TalentlInfo? cmd_gr_talentInfo = null;					//天赋

    /// <summary>
    /// Pending exclusive-skill learn request that CmdToServer(5) serializes. dwSkillID 0 together
    /// with dwLevel 0 means nothing is chosen, and LearnZhuShuDelegate then does nothing.
    /// CreateZhuanShuSkill and the exclusive tab both reset it to a fresh struct.
    /// </summary>
    public CMD_GR_SkillLearn cmd_gr_skillLearnSz;						//学习专属技能
    /// <summary>
    /// Gates the skill screens. Without a value, SkillDelegate ignores slot clicks, and the
    /// navigation methods request skill info (sub-code 1).
    /// </summary>
    public CMD_GR_SkillInfo? cmd_gr_skillinfo = null;						//技能信息
    /// <summary>
    /// Pending equip move. dwSkillID 0 means no move. cbSrcPos 0xff marks a skill dragged from the
    /// table; any other value is the slot it came from, and then the move is a swap. dwPosition is
    /// the target slot. CmdToServer(6) sends it, GameDatasSkill applies it locally and then resets
    /// it.
    /// </summary>
    public CMD_GR_SkillChange cmd_gr_skillchange;					//技能更改信息

    private StateMachine<College> m_pStateMachine;                      //状态机		

    #region 技能学习
    public UIButton[] TalentBtns;           //天赋按钮     

    /// <summary>
    /// Each button's Data is its slot index, set in initDlegate and read back by SkillDelegate and
    /// SkillLearnDragDelegate.
    /// </summary>
    public UIRadioBtn[] SkillBtns;        //技能按钮
    public SpriteText[] _SkillText;       //技能提示信息

    public UIScrollList _Ji_Neng_Scrolllist;
    public GameObject _Ji_Neng_Item;

    /// <summary>
    /// CollegeSkill entries in display order, at most one per id/100 group. The table shows them in
    /// Count / 4 + 1 rows, so 9 entries make 3 rows and 8 entries also make 3, the last row left
    /// empty.
    /// </summary>
    public ArrayList _ji_Neng_Array;

    public UIButton _Ji_Neng_Learn;
    public SpriteText _Ji_Neng_Text;

    /// <summary>
    /// The _learn_* fields hold the table entry that SkillTableDlegate last selected.
    /// learnSkillDelegate may move the id and level on to the next row before CmdToServer(2) sends
    /// them.
    /// </summary>
    public int _learn_dwSkillID;
    public int _learn_dwLevel;
    public int _learn_dwTution;

    /// <summary>
    /// When skillSave.cbId is nonzero, the next table rebuild selects that skill and shows its
    /// attributes, then sets the id back to 0, so it acts once. SkillDelegate clears it when an
    /// equip slot is picked.
    /// </summary>
    public CMD_GR_SkillInfo _ReJineng;

    public UIRadioBtn[] _oneSzGroup;
    public UIRadioBtn[] _twoSzGroup;
    public UIRadioBtn[] _threeSzGroup;
    public UIRadioBtn[] _fourSzGroup;
    public UIButton _ZsLearingButton;
    public SpriteText _ZsSpriteText;
    public JiNengAttribute _ZhuanShuAttribute;

    /// <summary>
    /// Selects the panel transition that CreateSkillItem and CreateZhuanShuSkill run after
    /// rebuilding. The entry buttons set 0, ZhuanShuDelegate sets 3, and the tab radios set 2 or 5.
    /// Cases 2 and 5 do the same thing, and any other value skips the transition.
    /// </summary>
    [HideInInspector]
    public int delegateType;

    /// <summary>
    /// Sub-code set just before entering College_Send. Its values match CmdToServer's cases: 1
    /// skill info, 2 skill learn, 3 talent info, 4 talent learn.
    /// </summary>
    [HideInInspector]
    public int wSubCode;

    /// <summary>
    /// Talent id of the last talent button pressed, 0 until one is pressed. TalentLearnDlegate
    /// returns early on 0, and CmdToServer(4) sends this value.
    /// </summary>
    [HideInInspector]
    public int _talent_id;                  //天赋ID
    public UIButton _talent_learn;          //天赋学习
    public SpriteText _talent_text;

    public JiNengAttribute _jinengAttribute;      //技能属性

    public UIButton _talentHelp;
    public UIButton _zhuanShuHelp;
    public UIListItem _helpItem;
    public SpriteText _HelpText;
    public UIScrollList _helpList;
    #endregion

    #region 专属技能学习
    bool IsSelectZhuanShu = false;

    float _dataTime = 0;
    #endregion

    public GameObject _currentSkill;
    public bool isDragItem;

    /// <summary>
    /// Exclusive-skill rows as int[] { SkillId, SkillLevel }, in ascending NeedPlayerLevel order.
    /// CreateZhuanShuSkill clears and refills it before splitting it into stages.
    /// </summary>
    public ArrayList _tlist = new ArrayList();

    /// <summary>
    /// Sets up the state machine with a global and an idle state, then registers the entity, then
    /// binds all delegates. The ID set here is also sent as the main command id in every
    /// CmdToServer package.
    /// </summary>
    void Start()
    {
        _SkillDragObj = null;
        _tlist = new ArrayList();
        _ji_Neng_Array = new ArrayList();
        m_pStateMachine = new StateMachine<College>(this);
        SetID(20);
        m_pStateMachine.SetGlobalStateState(College_Global.Instance());
        m_pStateMachine.SetCurrentState(College_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        // Binding runs last because initDlegate reads cbOccupation to compute talent ids, so the
        // player's data must already be loaded when Start runs.
        initDlegate();
    }

    #region 状态处理函数方法
    //注册各种需要的委托数据
    public void initDlegate()
    {
        //天赋处理
        int b_size = TalentBtns.Length;
        // Gives each talent button its talent id: (occupation - 1) * 5 + 1 + (i + 1). For
        // occupation 2, buttons 0, 1 and 2 get 7, 8 and 9; the base talent (occupation - 1) * 5 +
        // 1 = 6 and the exclusive talent (occupation - 1) * 5 + 5 = 10 get no buttons.
        for (int i = 0; i < b_size; i++)
        {
            TalentBtns[i].SetValueChangedDelegate(TalentDlegate);
            int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            int talent_id = (occId - 1) * 5 + 1 + (i + 1);
            Debug.Log("职业￥￥￥￥￥￥￥ " + occId + "天赋id&&&&&&&&&&&&&&&&&&&& " + talent_id);
            TalentBtns[i].Data = talent_id;
        }
        _talent_learn.SetValueChangedDelegate(TalentLearnDlegate);
        int skillLenth = SkillBtns.Length;
        for (int i = 0; i < skillLenth; i++)
        {
            SkillBtns[i].SetValueChangedDelegate(SkillDelegate);
            // Slot index used later as the index into equipSkill.
            SkillBtns[i].Data = i;
        }
        _Ji_Neng_Learn.SetValueChangedDelegate(learnSkillDelegate);
        _ZsLearingButton.SetValueChangedDelegate(LearnZhuShuDelegate);

        this.CleanSkills.SetValueChangedDelegate(cleanSkillDelegate);
        _talentHelp.SetValueChangedDelegate(talentHelp);
        _zhuanShuHelp.SetValueChangedDelegate(zhuanShuHelp);
        _canlButton.SetValueChangedDelegate(canlButtonDelegate);
        _enterButton.SetValueChangedDelegate(enterButtonDelegate);
        _zhuanShuPanel.SetValueChangedDelegate(zhuanShuPanelDel);
        _jinengPanel.SetValueChangedDelegate(jinengPanelDel);
        _tianFuPanel.SetValueChangedDelegate(tianfuPanel);
    }
    
    /// <summary>
    /// The three panel-change handlers do the same thing: they release the screen lock and nothing
    /// else.
    /// </summary>
    public void jinengPanelDel(IUIObject obj)
    {
        closeScreenLock();
    }

    public void tianfuPanel(IUIObject obj)
    {
        closeScreenLock();
    }

    public void zhuanShuPanelDel(IUIObject obj)
    {
        closeScreenLock();
    }

    public void canlButtonDelegate(IUIObject obj)
    {
        _SkillLearnTwoEnter.Dismiss();
    }

    public void enterButtonDelegate(IUIObject obj)
    {
        // Data was set by whichever screen opened the dialog. Case 1 comes from
        // TalentLearnDlegate, and TalentDlegate has already set wSubCode to 4, so College_Send
        // carries out the talent learn.
        UIButton btn = (UIButton)obj;
        switch ((int)btn.Data)
        {
            case 1:
                GetFSM().ChangeState(College_Send.Instance());
                break;

            case 2:
                //发送数据到服务器
                //学习专属技能
                CmdToServer(5);
                break;

            case 3:
                _itemSell.SendToData();
                break;
        }
        // The dialog is dismissed after any action, including a Data value that no case handles.
        _SkillLearnTwoEnter.Dismiss();
    }

    //一键清除  
    public void cleanSkillDelegate(IUIObject obj)
    {
        // One-click unequip: the clear request (sub-code 7) is sent only if at least one slot
        // holds a skill, so a fully empty bar sends nothing.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        uint[] skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;//玩家装备的技能
        int len = SkillBtns.Length;
        bool isDraw = false;//是否已卸下某技能
        for (int i = 0; i < len; i++)
        {
            if (skills[i] != 0)
            {
                isDraw = true;
                // Setting i to len ends the scan at the first occupied slot.
                i = len;
            }
        }
        if (isDraw)
        {
            CmdToServer(7);
        }
    }

    /// <summary>
    /// 一键清除回调
    /// </summary>
    public void ReUpdateEquipSkill()
    {
        //判断技能按钮上是否有技能
        uint[] skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;//玩家装备的技能
        // Redraws every equip slot from equipSkill. An empty slot (0) is not draggable and loses
        // SkillLearnDragDelegate; an occupied one gets dragging and shows that skill's sprite.
        // GameDatasSkill, CreateSkillItem and UpdateSkillItem repeat this rule, so any change to
        // it belongs in all four.
        int len = SkillBtns.Length;
        for (int i = 0; i < len; i++)
        {
            SkillBtns[i].gameObject.active = true;
            EquipSkillItem item = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
            if (skills[i] == 0)
            {
                SkillBtns[i].isDraggable = false;
                SkillBtns[i].RemoveDragDropDelegate(SkillLearnDragDelegate);
                item.SetSpriteUnActive();
            }
            else
            {
                SkillBtns[i].isDraggable = true;
                SkillBtns[i].SetDragDropDelegate(SkillLearnDragDelegate);
                item.SetSpriteActive((int)skills[i]);
            }
            // Clears each slot's selection so no slot stays highlighted after the refresh.
            SkillBtns[i].Value = false;
        }
        closeScreenLock();
    }

    /// <summary>
    /// 更新专属界面
    /// </summary>
    public void UpdateViewZhuanShu()
    {
        // Rebuilds the exclusive-skill panel from the database and the player's current occupation
        // and level.
        IsSelectZhuanShu = false;
        Debug.Log("更新专属!!!!!!!!!!!!!!!!!!!!!!!!");
        CreateZhuanShuSkill();
    }

    /// <summary>
    /// 学习成功
    /// </summary>
    public void UpdateViewZhuanShuSave()
    {
        // Runs the same rebuild as UpdateViewZhuanShu, which resets IsSelectZhuanShu again before
        // calling CreateZhuanShuSkill.
        IsSelectZhuanShu = false;
        Debug.Log("更新专属save!!!!!!!!!!!!!!!!!!!!!!!!");
        UpdateViewZhuanShu();
    }

    /// <summary>
    /// 创建专属技能
    /// </summary>
    public void CreateZhuanShuSkill()
    {
        // Hides both learn buttons, shows the currently chosen exclusive skill (or clears the view
        // with -1), resets all four stage groups, and loads the exclusive rows. It then sets up
        // one radio group per stage and runs the panel transition chosen by delegateType.
        Debug.Log("创建专属技能");
        _Ji_Neng_Learn.Hide(true);
        _Ji_Neng_Text.Hide(true);
        _ZsLearingButton.Hide(true);
        _ZsSpriteText.Hide(true);
        if (cmd_gr_skillLearnSz.dwSkillID != 0)
        {
            _ZhuanShuAttribute.UpdateSkllImage((int)cmd_gr_skillLearnSz.dwSkillID);
            _ZhuanShuAttribute.UpdateSkllAttribute((int)cmd_gr_skillLearnSz.dwSkillID, _ZhuAnShuSetContinatMul);
        }
        else
        {
            _ZhuanShuAttribute.UpdateSkllImage(-1);
            _ZhuanShuAttribute.UpdateSkllAttribute(-1, _ZhuAnShuSetContinatMul);
        }
        CloseGroupSprite(_oneSzGroup);
        CloseGroupSprite(_twoSzGroup);
        CloseGroupSprite(_threeSzGroup);
        CloseGroupSprite(_fourSzGroup);
        int occid = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        // The exclusive talent id is occupation * 5 in effect. Occupation 2 gives 10; only
        // occupation 0 gives 0, which ends the method before the query and also skips the
        // transition.
        int talentId = (occid - 1) * 5 + 5;
        if (talentId == 0)
        {
            Debug.Log("NULLNULLNULLNULL NULL");
            return;
        }
        int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;

        //查询专属技能数据
        SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
        // Selects every exclusive skill of this occupation whose NeedPlayerLevel is at or below
        // the player's level, in ascending level order, so earlier stages come first in _tlist.
        string sql = "select * from DT_SkllDtl WHERE OccupationId ='" + occid + "' AND TalentId ='" + talentId + "'  AND NeedPlayerLevel <='" + level + "' order by NeedPlayerLevel asc";
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
        trans.Commit();
        int id = 0;
        int lvl = 0;
        _tlist.Clear();
        while (reader.Read())
        {
            id = reader.GetInt32(reader.GetOrdinal("SkillId"));
            lvl = reader.GetInt32(reader.GetOrdinal("SkillLevel"));
            _tlist.Add(new int[] { id, lvl });
        }
        // Clears the pending choice so that nothing is selected until the player picks a skill in
        // a stage group.
        cmd_gr_skillLearnSz = new CMD_GR_SkillLearn();
        //分配技能数据
        int len = _tlist.Count / 3;
        for (int i = 0; i < len; i++)
        {
            switch (i)
            {
                case 0:
                    SetGroupSprite(_oneSzGroup, i);
                    break;

                case 1:
                    SetGroupSprite(_twoSzGroup, i);
                    break;

                case 2:
                    SetGroupSprite(_threeSzGroup, i);
                    break;

                case 3:
                    SetGroupSprite(_fourSzGroup, i);
                    break;
            }
        }
        //设置导航
        switch (delegateType)
        {
            case 0:
                Debug.Log("Brin in<<<<<<<<<< " + delegateType);
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                break;

            case 2:
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                break;

            case 3:
                ViewNavigation(NAVIGATION_MESSAGE.POP_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                break;

            case 5:
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                break;
        }
    }
    /// <summary>
    /// 关闭divmiss
    /// </summary>
    /// <param name="btn"></param>
    public void CloseGroupSprite(UIRadioBtn[] btn)
    {
        // Calls SetSpriteRender(true) on the ZhuanShuItem of every button in the given group. Each
        // button must carry that component.
        for (int i = 0; i < btn.Length; i++)
        {
            ZhuanShuItem item = btn[i].GetComponent<ZhuanShuItem>();
            item.SetSpriteRender(true);
        }
    }

    /// <summary>
    /// Makes the four separate stage groups act as one radio set: every button except the one given
    /// is deselected.
    /// </summary>
    public void CloseRadioBtnSelect(UIRadioBtn btn)
    {
        foreach (UIRadioBtn b in _oneSzGroup)
        {
            if (b != btn)
            {
                b.Value = false;
            }
        }
        foreach (UIRadioBtn b in _twoSzGroup)
        {
            if (b != btn)
            {
                b.Value = false;
            }
        }
        foreach (UIRadioBtn b in _threeSzGroup)
        {
            if (b != btn)
            {
                b.Value = false;
            }
        }
        foreach (UIRadioBtn b in _fourSzGroup)
        {
            if (b != btn)
            {
                b.Value = false;
            }
        }
    }

    /// <summary>
    /// 学习专属技能代理
    /// </summary>
    /// <param name="obj"></param>
    public void LearnZhuShuDelegate(IUIObject obj)
    {
        // Does nothing until a stage skill has been chosen. Otherwise it looks up the skill's name
        // and opens the confirm dialog with Data 2, so that confirming sends sub-code 5.
        UpdataeGameAudio(MUSIC.UILEVELUP);
        Debug.Log(cmd_gr_skillLearnSz.dwSkillID + " " + cmd_gr_skillLearnSz.dwLevel);
        if (cmd_gr_skillLearnSz.dwSkillID == 0 && cmd_gr_skillLearnSz.dwLevel == 0)
        {
            return;
        }
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select SkillName from DT_SkllDtl where SkillId = '" + cmd_gr_skillLearnSz.dwSkillID + "'");
        string skillName = string.Empty;
        while (reader.Read())
        {
            // If several rows match, the last row's name wins. If none match, the name stays empty
            // and the dialog text still shows.
            skillName = reader.GetString(reader.GetOrdinal("SkillName"));
        }
        _TwoEnterText.Text = "[#000000]你确认要花费" + "[#ff0000]" + CleanCd.getNum(10) + "[#000000]金币,学习" + "[#ff0000]" + skillName + "[#000000]专属技能吗?";
        _enterButton.Data = 2;
        _SkillLearnTwoEnter.BringIn("_LearnTwoPanel");
    }

    /// <summary>
    /// 回调装备binb技能装备以后的更新
    /// </summary>
    /// <param name="cmdinfo"></param>
    public void ReSkillAttribute(CMD_GR_SkillInfo cmdinfo)
    {
        // Shows the skill named by the server reply's skillSave.cbId in the skill attribute panel,
        // both text and image.
        _jinengAttribute.UpdateSkllAttribute((int)cmdinfo.skillSave.cbId, _JiNengSetContinatMul);
        _jinengAttribute.UpdateSkllImage((int)cmdinfo.skillSave.cbId);
    }

    /// <summary>
    /// Same as the struct overload, but takes the id directly. The table rebuilds use it for the
    /// _ReJineng reselection.
    /// </summary>
    public void ReSkillAttribute(int skillId)
    {
        _jinengAttribute.UpdateSkllAttribute(skillId, _JiNengSetContinatMul);
        _jinengAttribute.UpdateSkllImage(skillId);
    }

    ////技能学习
    public void learnSkillDelegate(IUIObject obj)
    {
        // Works out which row to request before sending the learn. It reads the selected id's
        // SkillLevel from the table (-1 if there is no row), then checks whether that exact id is
        // already learned. Depending on both, it may move to id + 1. It then sets sub-code 2 and
        // hands over to College_Send.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
        string sql = "SELECT SkillLevel FROM DT_SkllDtl WHERE SkillId= '" + _learn_dwSkillID + "'";
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
        trans.Commit();
        int skillLevel = -1;
        while (reader.Read())
        {
            skillLevel = reader.GetInt32(reader.GetOrdinal("SkillLevel"));
        }
        Debug.LogWarning("skillLevel  " + skillLevel);
        int t_skillLevel = -1;
        int t_skillId = -1;

        System.Collections.ArrayList _Learn_items = GameDatas.tServerUserData.c_gr_SkillInfo;
        bool _is_found = false;
        for (int i = 0; i < _Learn_items.Count; i++)
        {
            CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[i];
            if (cmd_gr_skillinfo.skillSave.cbId == _learn_dwSkillID)
            {
                _is_found = true;
                break;
            }
        }

        // A level-1 row the player already owns means the next step is wanted. For example, a
        // selected 1201 that is already learned looks up 1202 and, if that row exists, requests
        // 1202 at its SkillLevel.
        if (_is_found && skillLevel == 1)
        {
            //如果技能玩家已经拥有已有技能 查询下一个技能数据
            string sql1 = "SELECT SkillId,SkillLevel FROM DT_SkllDtl WHERE SkillId= '" + (_learn_dwSkillID + 1) + "'";
            SqliteTransaction trans1 = ClientSqllite.db.SqlConnection().BeginTransaction();
            SqliteDataReader reader1 = ClientSqllite.db.ExecuteQuery(sql1);
            trans1.Commit();
            while (reader1.Read())
            {
                t_skillId = reader1.GetInt32(reader1.GetOrdinal("SkillId"));
                t_skillLevel = reader1.GetInt32(reader1.GetOrdinal("SkillLevel"));
            }

            if (t_skillLevel != -1 && t_skillId != -1)
            {
                _learn_dwSkillID = t_skillId;
                _learn_dwLevel = t_skillLevel;
            }
        }
        else if (skillLevel > 1)
        {
            // Rows above level 1 also move to id + 1, whether learned or not, except at level 100.
            // A selected 1203 at level 3 requests 1204. A level-100 row is sent unchanged, since
            // t_skillLevel and t_skillId stay -1.
            if (skillLevel != 100 && skillLevel != 0)
            {
                 ///检查下一等级的技能是否存在
                string sql1 = "SELECT SkillId,SkillLevel FROM DT_SkllDtl WHERE SkillId= '" + (_learn_dwSkillID + 1) + "'";
                SqliteTransaction trans1 = ClientSqllite.db.SqlConnection().BeginTransaction();
                SqliteDataReader reader1 = ClientSqllite.db.ExecuteQuery(sql1);
                trans1.Commit();
                while (reader1.Read())
                {
                    t_skillId = reader1.GetInt32(reader1.GetOrdinal("SkillId"));
                    t_skillLevel = reader1.GetInt32(reader1.GetOrdinal("SkillLevel"));
                }
            }
            if (t_skillLevel != -1 && t_skillId != -1)
            {
                _learn_dwSkillID = t_skillId;
                _learn_dwLevel = t_skillLevel;
            }
        }
        Debug.Log("_learn_dwSkillID " + _learn_dwSkillID);
        // Sub-code 2 matches CmdToServer's skill-learn case, which serializes _learn_dwSkillID and
        // _learn_dwLevel.
        wSubCode = 2;
        GetFSM().ChangeState(College_Send.Instance());
    }

    /// <summary>
    /// 技能表通过点击代理
    /// </summary>
    /// <param name="obj"></param>
    public void SkillTableDlegate(IUIObject obj)
    {
        // Runs only when a table button becomes selected. It decides whether the learn button
        // shows, copies the entry into the _learn_* fields, shows its attributes, and deselects
        // every equip slot so that slot and table selection never overlap.
        UIRadioBtn btn = (UIRadioBtn)obj;
        if (btn.Value)
        {
            UpdataeGameAudio(MUSIC.UIBTNCLICK);
            GameTools.DoAnimation(btn.gameObject, 1, 0);
            ArrayList _Learn_items = GameDatas.tServerUserData.c_gr_SkillInfo;
            CollegeSkill _coll_skill = (CollegeSkill)btn.Data;
            int occid = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            //用表示分割线
            if (_coll_skill._skill_Talent == (occid - 1) * 5 + 5)
            {
                _Ji_Neng_Learn.Hide(true);
                _Ji_Neng_Text.Hide(true);
            }
            else
            {
                bool isRest = false;
                for (int i = 0; i < _Learn_items.Count; i++)
                {
                    CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[i];
                    // A level-100 entry whose id/100 group the player already owns, or a level-100
                    // entry with no tuition, hides the learn button. The check is on group, so
                    // 1201 matches a learned 1205.
                    if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100 && _coll_skill._skill_level == 100)
                    {
                        isRest = true;
                        break;
                    }
                }
                if (_coll_skill._skill_Tuition == 0 && _coll_skill._skill_level == 100)
                {
                    isRest = true;
                }
                if (isRest)
                {
                    _Ji_Neng_Learn.Hide(true);
                    _Ji_Neng_Text.Hide(true);
                }
                else
                {
                    _Ji_Neng_Learn.Hide(false);
                    _Ji_Neng_Text.Hide(false);
                }
            }

            Debug.Log("$_skill_Talent " + _coll_skill._skill_Talent + "&Skill_Level& " + _coll_skill._skill_id + " &Skill_Level& " + _coll_skill._skill_level + " &Skill_Name" + _coll_skill._skill_name +
                " $Skill_Tuition" + _coll_skill._skill_Tuition);
            _learn_dwSkillID = _coll_skill._skill_id;
            _learn_dwLevel = _coll_skill._skill_level;
            _learn_dwTution = _coll_skill._skill_Tuition;
            _jinengAttribute.UpdateSkllAttribute(_coll_skill._skill_id, _JiNengSetContinatMul);
            _jinengAttribute.UpdateSkllImage(_coll_skill._skill_id);
            int skillLenth = SkillBtns.Length;
            for (int i = 0; i < skillLenth; i++)
            {
                SkillBtns[i].Value = false;
            }
        }
    }

    /// <summary>
    /// 技能表开启拖动功能代理
    /// </summary>
    /// <param name="ptr"></param>
    public void SkillTablePtrDlegate(ref POINTER_INFO ptr)
    {
        // Input delegate for learned table buttons. Once a button is selected it turns on
        // dragging, attaches SkillDragDelegate and detaches itself. SkillDragDelegate puts it back
        // at EndDrag, so each drag needs a new selection first.
        UIRadioBtn btn = (UIRadioBtn)ptr.targetObj;
        if (btn == null)
        {
            return;
        }
        if (btn.Value)
        {
            btn.isDraggable = true;
            btn.SetDragDropDelegate(SkillDragDelegate);     //设置拖动的代理
            btn.RemoveInputDelegate(SkillTablePtrDlegate);
        }
    }

    /// <summary>
    /// 技能表缓存卸载与原技能位置相交则为同时进行卸载与装备
    /// </summary>
    public void GameDatasSkill()
    {
        // Applies a confirmed equip change to the local equipSkill array, redraws the slots,
        // clears the table selection and resets cmd_gr_skillchange.
        _Ji_Neng_Learn.Hide(true);
        _Ji_Neng_Text.Hide(true);
        int skillId = (int)cmd_gr_skillchange.dwSkillID;
        int pos = cmd_gr_skillchange.dwPosition;
        int srcPos = cmd_gr_skillchange.cbSrcPos;
        // A source slot other than 0xff means slot-to-slot: the two slots swap contents. For
        // example, with [11, 12, 0, 0], moving slot 0 onto slot 1 (pos 1, src 0) gives [12, 11, 0,
        // 0]. From the table (0xff) the skill only overwrites the target slot.
        if (cmd_gr_skillchange.cbSrcPos != 0xff)
        {
            Debug.LogWarning("pos " + pos + " skillid " + skillId + " src " + srcPos);
            //有技能更换
            int todSkillId = (int)GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[pos];
            GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[pos] = (uint)skillId;
            GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[srcPos] = (uint)todSkillId;
        }
        else
        {
            GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[pos] = (uint)skillId;
        }
        //判断技能按钮上是否有技能
        uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;
        int skillLenth2 = SkillBtns.Length;
        for (int i = 0; i < skillLenth2; i++)
        {
            SkillBtns[i].gameObject.active = true;
            EquipSkillItem esitem = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
            if (_equip_skills[i] == 0)
            {
                SkillBtns[i].isDraggable = false;
                SkillBtns[i].RemoveDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteUnActive();
            }
            else
            {
                SkillBtns[i].isDraggable = true;
                SkillBtns[i].SetDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteActive((int)_equip_skills[i]);
            }
            SkillBtns[i].Value = false;
        }
        Debug.LogWarning(" &&&&&&&&&&&&&&&&&&&&&&&&&&&&& ");
        // Walks every table row, Count / 4 + 1 of them, so the scroll list must already hold that
        // many rows.
        int item_lenth = _ji_Neng_Array.Count / 4 + 1;
        bool _is = false;
        for (int j = 0; j < item_lenth; j++)
        {
            UIListItemContainer _conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(j);
            JiNengItems item = _conObj.GetComponent<JiNengItems>();
            for (int i = 0; i < item._btns.Length; i++)
            {
                item._btns[i].Value = false;
                if (item._btns[i].Data != null)
                {
                    CollegeSkill _cskill = (CollegeSkill)item._btns[i].Data;
                    if (skillId == _cskill._skill_id)
                    {
                        // Only an equip dragged from the table re-selects a table button, by
                        // auto-tapping the first button whose skill id matches; _is stops any
                        // second match from being tapped. A slot swap leaves the table unselected.
                        if (!_is && cmd_gr_skillchange.cbSrcPos == 0xff)
                        {
                            GameTools.AutoTap(item._btns[i]);
                            _is = true;
                        }
                    }
                }
            }
        }
        cmd_gr_skillchange = new CMD_GR_SkillChange();
    }

    /// <summary>
    /// 技能表技能拖动功能代理
    /// </summary>
    /// <param name="parms"></param>
    public void SkillDragDelegate(EZDragDropParams parms)
    {
        // Drags a table skill onto an equip slot. The StartDrag, PickUp and EndDrag branches share
        // _SkillDragObj and cmd_gr_skillchange.
        UIRadioBtn btn = (UIRadioBtn)parms.dragObj;
        if (parms.evt == EZDragDropEvent.StartDrag)   //开始拖动
        {
            // Only one drag visual exists at a time. While one is alive, a second StartDrag does
            // nothing.
            if (_SkillDragObj == null)
            {
                _Ji_Neng_Scrolllist.touchScroll = false;
                btn.gameObject.active = false;
                CollegeSkill c_skill = (CollegeSkill)btn.Data;
                // The drag visual is a copy of _SkillDragItem, placed one unit lower on z than the
                // button and parented to it. The original button is hidden and the list's touch
                // scroll is off while it exists.
                _SkillDragObj = (GameObject)Instantiate(_SkillDragItem, new Vector3(btn.transform.position.x, btn.transform.position.y, btn.transform.position.z + -1), Quaternion.identity);
                SimpleSprite sp = _SkillDragObj.GetComponentInChildren<SimpleSprite>();
                // The icon file is named by id / 100, so every level of a group shares one icon;
                // 1203 loads "12".
                Texture2D bgTexture = Resources.Load("_View_JiNeng/_JiNeng_icon/" + "_Warior/" + (c_skill._skill_id / 100).ToString()) as Texture2D;
                sp.SetTexture(bgTexture);
                _SkillDragObj.transform.parent = btn.transform;
            }
        }
        else if (parms.evt == EZDragDropEvent.Dragging) //继续拖动
        {

        }
        else if (parms.evt == EZDragDropEvent.EndDrag)  //结束拖动
        {
            btn.gameObject.active = true;
            // A request goes out only if PickUp found a slot. The visual, the scroll lock and the
            // drag setup are undone either way, and the button goes back to waiting for
            // SkillTablePtrDlegate.
            if (cmd_gr_skillchange.dwSkillID != 0)
            {
                CmdToServer(6);
            }
            Destroy(_SkillDragObj.gameObject);
            _SkillDragObj = null;
            _Ji_Neng_Scrolllist.touchScroll = true;
            btn.RemoveDragDropDelegate(SkillDragDelegate);
            btn.isDraggable = false;
            btn.Value = false;
            btn.SetInputDelegate(SkillTablePtrDlegate);
        }
        else if (parms.evt == EZDragDropEvent.PickUp)   //拖动开始
        {
            // Looks for the first enabled slot whose collider overlaps the dragged button and
            // records it as the target with source 0xff. Setting i to skillLenth ends the search
            // at that first match.
            _Ji_Neng_Scrolllist.touchScroll = false;
            uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;
            int skillLenth = SkillBtns.Length;
            for (int i = 0; i < skillLenth; i++)
            {
                EquipSkillItem esitem = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
                CollegeSkill c_skill = (CollegeSkill)btn.Data;
                if (btn.collider.bounds.Intersects(esitem.collider.bounds) && SkillBtns[i].controlIsEnabled)
                {
                    // If the skill is already equipped in any slot, it returns without recording a
                    // target, so EndDrag sends nothing. Touch scroll stays off until that EndDrag
                    // turns it back on.
                    for (int j = 0; j < _equip_skills.Length; j++)
                    {
                        if (_equip_skills[j] == c_skill._skill_id)
                        {
                            _Ji_Neng_Scrolllist.touchScroll = false;
                            Debug.Log("相同了相同了相同了");
                            return;
                        }
                    }
                    cmd_gr_skillchange.dwSkillID = (uint)c_skill._skill_id;
                    cmd_gr_skillchange.cbSrcPos = 0xff;
                    cmd_gr_skillchange.dwPosition = (byte)i;
                    i = skillLenth;
                }
            }
        }
    }


    /// <summary>
    /// 技能表装备按键
    /// </summary>
    /// <param name="obj"></param>
    public void SkillDelegate(IUIObject obj)
    {
        // Slot click handler. It clears any pending move and _ReJineng, hides the learn button,
        // shows the equipped skill's attributes (or clears them for an empty slot), and deselects
        // every table button. It does nothing until skill info has arrived.
        UIRadioBtn btn = (UIRadioBtn)obj;
        if (!cmd_gr_skillinfo.HasValue)
        {
            return;
        }
        uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;

        if (btn.Value)
        {
            UpdataeGameAudio(MUSIC.UIBTNCLICK);
            GameTools.DoAnimation(btn.gameObject, 1, 0);
            int len = (int)btn.Data;
            cmd_gr_skillchange = new CMD_GR_SkillChange();

            // The four cases differ only in their log text. A slot index above 3 skips the switch
            // but still runs the attribute and deselect steps below.
            switch (len)
            {
                case 0:
                    Debug.Log("选择 技能 1:" + _equip_skills[len]);
                    _Ji_Neng_Learn.Hide(true);
                    _Ji_Neng_Text.Hide(true);
                    _ReJineng.skillSave = new tagSkill();
                    break;

                case 1:
                    Debug.Log("选择 技能 2:" + _equip_skills[len]);
                    _ReJineng.skillSave = new tagSkill();
                    _Ji_Neng_Learn.Hide(true);
                    _Ji_Neng_Text.Hide(true);
                    break;

                case 2:
                    Debug.Log("选择 技能 3:" + _equip_skills[len]);
                    _ReJineng.skillSave = new tagSkill();
                    _Ji_Neng_Learn.Hide(true);
                    _Ji_Neng_Text.Hide(true);
                    break;

                case 3:
                    Debug.Log("选择 技能 4:" + _equip_skills[len]);
                    _ReJineng.skillSave = new tagSkill();
                    _Ji_Neng_Learn.Hide(true);
                    _Ji_Neng_Text.Hide(true);
                    break;
            }
            if (_equip_skills[len] != 0)
            {
                _jinengAttribute.UpdateSkllAttribute((int)_equip_skills[len], _JiNengSetContinatMul);
                _jinengAttribute.UpdateSkllImage((int)_equip_skills[len]);
            }
            else
            {
                _jinengAttribute.UpdateSkllAttribute(-1, _JiNengSetContinatMul);
                _jinengAttribute.UpdateSkllImage(-1);
            }

            //技能表清除状态
            int item_lenth = _ji_Neng_Array.Count / 4 + 1;
            for (int j = 0; j < item_lenth; j++)
            {
                UIListItemContainer _conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(j);
                JiNengItems item = _conObj.GetComponent<JiNengItems>();
                for (int i = 0; i < item._btns.Length; i++)
                {
                    item._btns[i].Value = false;
                }
            }
        }

    }

    //创建技能
    public void createSkillTable()
    {
        // Starts a full rebuild that creates new list rows. UpdateSkillTable instead refills rows
        // that already exist.
        StartCoroutine(CreateSkillItem());
    }
    //创建技能
    public void UpdateSkillTable()
    {
        StartCoroutine(UpdateSkillItem());
    }
    /// <summary>
    /// 技能表拖动学习技能卸载技能代理
    /// </summary>
    /// <param name="parms"></param>
    public void SkillLearnDragDelegate(EZDragDropParams parms)
    {
        // Drags a skill from one equip slot onto another. The button is moved to z 200 while held
        // and put back at z -1 on release.
        UIRadioBtn btn = (UIRadioBtn)parms.dragObj;
        Debug.Log("event evgent ada   aaaa " + parms.evt);
        if (parms.evt == EZDragDropEvent.EndDrag)   //结束拖动                  
        {
            btn.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, -1);
            // A recorded target sends the swap (sub-code 6) and turns dragging off until the slots
            // are redrawn. Without one, the slot is just deselected.
            if (cmd_gr_skillchange.dwSkillID != 0)
            {
                btn.isDraggable = false;
                btn.RemoveDragDropDelegate(SkillLearnDragDelegate);
                CmdToServer(6);
            }
            else
            {
                btn.Value = false;
            }

        }
        else if (parms.evt == EZDragDropEvent.PickUp)   //拖动开始
        {
            btn.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, 200);
            int index = (int)btn.Data;
            uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;
            int skillLenth = SkillBtns.Length;
            for (int i = 0; i < skillLenth; i++)
            {
                EquipSkillItem esitem = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
                // A slot is a target only if it is enabled, holds a different id (an empty slot
                // qualifies, so a skill can move into it) and overlaps the dragged button. The
                // dragged slot itself always lands in the else branch.
                if (_equip_skills[i] != _equip_skills[index] && SkillBtns[i].controlIsEnabled)
                {
                    if (btn.collider.bounds.Intersects(esitem.collider.bounds))
                    {
                        cmd_gr_skillchange.dwSkillID = _equip_skills[index];
                        cmd_gr_skillchange.cbSrcPos = (byte)index;
                        cmd_gr_skillchange.dwPosition = (byte)i;
                        Debug.Log("原来技能的id " + cmd_gr_skillchange.dwSkillID + " 原来技能的位置" + index + " 目标的位置" + (uint)i);
                        i = skillLenth;
                    }
                }
                else
                {
                    // Because of that reset, a pickup that overlaps nothing always leaves
                    // cmd_gr_skillchange cleared. A match found earlier in the loop is kept,
                    // because the loop stops there.
                    cmd_gr_skillchange = new CMD_GR_SkillChange();
                }
            }
        }
    }
    /// <summary>
    /// 创建技能表常触发一次创建
    /// </summary>
    /// <returns></returns>
    protected IEnumerator CreateSkillItem()
    {
        // Builds the skill table from scratch over several frames. In order, it updates slot
        // unlocks, removes equipped ids that are not learned, redraws the slots, then queries,
        // filters and sorts the rows. It creates one list row at a time, runs the delegateType
        // transition, and finally applies the _ReJineng reselection.
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
        int colleLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;

        // With SkillsItemOpen [1, 5, 10, 15] and college level 7, slots 0 and 1 are enabled. Slots
        // 2 and 3 turn red, stay disabled and show their required level.
        for (int i = 0; i < SkillsItemOpen.Length; i++)
        {
            if (colleLevel >= SkillsItemOpen[i])
            {
                _SkillText[i].Hide(true);
                SkillBtns[i].controlIsEnabled = true;
                SkillBtns[i].Color = new Color(128f, 128f, 128f, 255f);
            }
            else
            {
                _SkillText[i].Hide(false);
                _SkillText[i].Text = "试炼谷\n" + SkillsItemOpen[i] + "\n级开启";
                SkillBtns[i].controlIsEnabled = false;
                SkillBtns[i].Color = Color.red;
            }
        }

        // The learn button is hidden unless a rebuild-time reselection is pending in _ReJineng.
        if (_ReJineng.skillSave.cbId == 0)
        {
            _Ji_Neng_Learn.Hide(true);
            _Ji_Neng_Text.Hide(true);
        }
        _ZsLearingButton.Hide(true);
        //判断技能按钮上是否有技能
        uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;
        System.Collections.ArrayList _Learn_items = GameDatas.tServerUserData.c_gr_SkillInfo;
        int skillLenth = SkillBtns.Length;
        // Any equipped id with no exact match in the learned list is set to 0. The array is the
        // one held in GameDatas, so the change persists beyond this method.
        for (int i = 0; i < skillLenth; i++)
        {
            bool IsFound = false;
            for (int j = 0; j < _Learn_items.Count; j++)
            {
                CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                if (cmd_gr_skillinfo.skillSave.cbId == _equip_skills[i])
                {
                    IsFound = true;
                    break;
                }
            }
            if (!IsFound)
            {
                _equip_skills[i] = 0;
            }
        }
        for (int i = 0; i < skillLenth; i++)
        {
            SkillBtns[i].gameObject.active = true;
            EquipSkillItem esitem = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
            if (_equip_skills[i] == 0)
            {
                SkillBtns[i].isDraggable = false;
                SkillBtns[i].RemoveDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteUnActive();
            }
            else
            {
                SkillBtns[i].isDraggable = true;
                SkillBtns[i].SetDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteActive((int)_equip_skills[i]);
            }
        }


        //技能表创建数据
        byte _occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        // With occupation 0 the table is not rebuilt at all, but the scroll reset and navigation
        // at the end still run.
        if (_occId != 0)
        {
            int _talent_id = GameDatas.tServerUserData.c_gr_l.cbTalentId;
            int _occ_id = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            int _level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
            string talentStr = string.Empty;
            //查询玩家是否有学习从职业配置表里拥有专属的技能
            for (int i = 0; i < _Learn_items.Count; i++)
            {
                CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[i];
                SqliteTransaction talentTrans = ClientSqllite.db.SqlConnection().BeginTransaction();
                string talentSql = "SELECT TalentId  FROM DT_SkllDtl WHERE SkillId ='" + cmd_gr_skillinfo.skillSave.cbId + "'";
                SqliteDataReader talentReader = ClientSqllite.db.ExecuteQuery(talentSql);
                talentTrans.Commit();
                while (talentReader.Read())
                {
                    int talentId = talentReader.GetInt32(talentReader.GetOrdinal("TalentId"));
                    if (talentId == (_occ_id - 1) * 5 + 5)
                    {
                        talentStr += " or SkillId='" + cmd_gr_skillinfo.skillSave.cbId + "' ";
                        Debug.Log("有专属技能了..............");
                    }
                }
            }

            SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
            // Rows must match the occupation and the level requirement, belong to the base talent
            // (for occupation 2, TalentId 6), the current talent, or a learned exclusive id, and
            // have SkillLevel 1 or 100. Ordering by Draggable puts all 0 rows before all 1 rows.
            string sql = "SELECT SkillId,SkillName,SkillLevel,TalentId,Tuition,Draggable,SkillType FROM DT_SkllDtl WHERE OccupationId ='" + _occ_id + "' and NeedPlayerLevel<='" + _level + "' and ((TalentId = '" + ((_occ_id - 1) * 5 + 1) + "' or TalentId ='" + (_talent_id) + "') " + talentStr + " ) and (SkillLevel =100 or SkillLevel=1) order by Draggable asc";
            SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
            trans.Commit();

            _ji_Neng_Array.Clear();

            while (reader.Read())
            {
                CollegeSkill _coll_skill = new CollegeSkill();
                _coll_skill._skill_id = reader.GetInt32(reader.GetOrdinal("SkillId"));
                _coll_skill._Skill_oldId = _coll_skill._skill_id;
                _coll_skill._skill_name = reader.GetString(reader.GetOrdinal("SkillName"));
                _coll_skill._skill_level = reader.GetInt32(reader.GetOrdinal("SkillLevel"));
                _coll_skill._skill_Talent = reader.GetInt32(reader.GetOrdinal("TalentId"));
                _coll_skill._skill_Tuition = reader.GetInt32(reader.GetOrdinal("Tuition"));
                _coll_skill._skill_Draggable = reader.GetInt32(reader.GetOrdinal("Draggable"));
                _coll_skill._skill_type = reader.GetInt32(reader.GetOrdinal("SkillType"));
                // A row is skipped only when its id/100 group equals the last entry's group, so
                // just the first row of each adjacent run is kept.
                if (_ji_Neng_Array.Count > 0)
                {
                    CollegeSkill _tColl_Skill = (CollegeSkill)_ji_Neng_Array[_ji_Neng_Array.Count - 1];
                    if (_tColl_Skill._skill_id / 100 != _coll_skill._skill_id / 100)
                    {
                        _ji_Neng_Array.Add(_coll_skill);
                    }
                }
                else
                {
                    _ji_Neng_Array.Add(_coll_skill);
                }
            }


            // The rows are split into four lists, each in query order: Draggable 0 learned,
            // Draggable 0 not learned, Draggable 1 learned, Draggable 1 not learned. "Learned"
            // means some learned id has the same id/100.
            ArrayList _tempZeroLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 0)
                        {
                            _tempZeroLearn.Add(_coll_skill);
                            break;
                        }
                    }
                }
            }

            // An entry goes into the "not learned" list when the first learned item of another
            // group is reached, unless its own group is already in the learned list. Its loop then
            // stops, so each entry is added at most once.
            ArrayList _tempZeroNoLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 != _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 0)
                        {
                            bool isFound = false;
                            for (int z = 0; z < _tempZeroLearn.Count; z++)
                            {
                                CollegeSkill _coll_skill_t = (CollegeSkill)_tempZeroLearn[z];

                                if (_coll_skill_t._Skill_oldId / 100 == _coll_skill._skill_id / 100)
                                {
                                    isFound = true;
                                }
                            }
                            if (!isFound)
                            {
                                _tempZeroNoLearn.Add(_coll_skill);
                            }
                            break;
                        }
                    }
                }
            }
            ArrayList _tempOneLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 1)
                        {
                            _tempOneLearn.Add(_coll_skill);
                            break;
                        }
                    }
                }
            }

            ArrayList _tempOneNoLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 != _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 1)
                        {
                            bool isFound = false;
                            for (int z = 0; z < _tempOneLearn.Count; z++)
                            {
                                CollegeSkill _coll_skill_t = (CollegeSkill)_tempOneLearn[z];

                                if (_coll_skill_t._Skill_oldId / 100 == _coll_skill._skill_id / 100)
                                {
                                    isFound = true;
                                }
                            }
                            if (!isFound)
                            {
                                _tempOneNoLearn.Add(_coll_skill);
                            }
                            break;
                        }
                    }
                }
            }

            // The table is reordered only when the player has learned something. With an empty
            // learned list, the query order stands as it is.
            if (_Learn_items.Count > 0)
            {
                _ji_Neng_Array.Clear();
                for (int i = 0; i < _tempZeroLearn.Count; i++)
                {

                    _ji_Neng_Array.Add(_tempZeroLearn[i]);
                }
                for (int i = 0; i < _tempZeroNoLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempZeroNoLearn[i]);
                }
                for (int i = 0; i < _tempOneLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempOneLearn[i]);
                }
                for (int i = 0; i < _tempOneNoLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempOneNoLearn[i]);
                }
            }


            int count = _ji_Neng_Array.Count / 4 + 1;
            _Ji_Neng_Scrolllist.ClearList(true);
            Debug.Log("College Count " + _ji_Neng_Array.Count);
            int _item_index = 0;



            // Each new row is added and the coroutine then yields one frame before its buttons are
            // filled. Buttons beyond the last entry are disabled.
            for (int i = 0; i < count; i++)
            {
                GameObject obj = (GameObject)Instantiate(_Ji_Neng_Item, new Vector3(0, 0, -400), Quaternion.identity);
                _Ji_Neng_Scrolllist.AddItem(obj);
                yield return _Ji_Neng_Scrolllist;

                JiNengItems _items = obj.GetComponent<JiNengItems>();
                for (int j = 0; j < _items._btns.Length; j++)
                {
                    if (_item_index >= _ji_Neng_Array.Count)
                    {
                        _items.SetSpriteDisable(j);
                        continue;
                    }
                    CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[_item_index];
                    _coll_skill._skill_index = i;
                    _coll_skill._jinengItems = _items;
                    _items._btns[j].Data = _coll_skill;
                    _items._btns[j].SetValueChangedDelegate(SkillTableDlegate);
                    // The condition reduces to zero tuition: free entries show as active, paid
                    // ones as inactive, unless they are overridden below.
                    if ((_coll_skill._skill_level == 100 && _coll_skill._skill_Tuition == 0) || (_coll_skill._skill_Tuition == 0))
                    {
                        _items.SetSpriteActive(j, _coll_skill._skill_id);
                    }
                    else
                    {
                        _items.SetSpriteUnActive(j, _coll_skill._skill_id);
                    }
                    // Skills of the exclusive talent always show as active.
                    if ((_occ_id - 1) * 5 + 5 == _coll_skill._skill_Talent)
                    {
                        _items.SetSpriteActive(j, _coll_skill._skill_id);
                    }
                    if (_Learn_items.Count > 0)
                    {
                        for (int z = 0; z < _Learn_items.Count; z++)
                        {
                            CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[z];
                            // If the player owns a skill of the entry's group, the entry takes the
                            // learned id and level. A table 1201 with a learned 1203 at level 3
                            // becomes 1203/3, so learnSkillDelegate then aims for 1204. A
                            // Draggable 0 entry also gets SkillTablePtrDlegate so it can be
                            // dragged.
                            if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100)
                            {
                                if (_coll_skill._skill_Draggable == 0)
                                {
                                    _items._btns[j].SetInputDelegate(SkillTablePtrDlegate);
                                }
                                _coll_skill._skill_id = (int)cmd_gr_skillinfo.skillSave.cbId;
                                _coll_skill._skill_level = cmd_gr_skillinfo.skillSave.cbLevel;
                                _items._btns[j].Data = _coll_skill;
                                if (_coll_skill._skill_id == _ReJineng.skillSave.cbId)
                                {
                                    _items._btns[j].Value = true;
                                }
                                _items.SetSpriteActive(j, _coll_skill._skill_id);
                            }
                        }
                    }

                    // The first button is auto-tapped so the view opens with a selection, except
                    // when it is the _ReJineng skill, which is already selected.
                    if (i == 0 && j == 0 && _coll_skill._skill_id != _ReJineng.skillSave.cbId)
                    {
                        GameTools.AutoTap(_items._btns[j]);
                    }
                    _item_index++;
                }
            }
        }
        // Waits one more frame, then scrolls to the top before running the transition.
        yield return _Ji_Neng_Scrolllist;
        _Ji_Neng_Scrolllist.ScrollListTo(0);
        _Ji_Neng_Scrolllist.LateUpdate();
        switch (delegateType)
        {
            case 0:
                Debug.Log("Brin in<<<<<<<<<< " + delegateType);
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                break;

            case 2:
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                break;

            case 3:
                ViewNavigation(NAVIGATION_MESSAGE.POP_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                break;

            case 5:
                ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                break;
        }
        // _ReJineng is applied here and then cleared, so a later rebuild does not reselect it
        // again.
        if (_ReJineng.skillSave.cbId != 0)
        {
            ReSkillAttribute((int)_ReJineng.skillSave.cbId);
        }
        _ReJineng.skillSave.cbId = 0;
    }

    /// <summary>
    /// 技能表学习成功更新
    /// </summary>
    /// <returns></returns>
    protected IEnumerator UpdateSkillItem()
    {
        // Refreshes the table after a learn without creating rows. It clears the selection and
        // reuses rows with GetItem, so it needs CreateSkillItem to have built at least Count / 4 +
        // 1 rows. Unlike CreateSkillItem, it does no first-button tap and runs no navigation.
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");

        int skillLenths = SkillBtns.Length;
        for (int i = 0; i < skillLenths; i++)
        {
            SkillBtns[i].Value = false;
        }

        int colleLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;

        for (int i = 0; i < SkillsItemOpen.Length; i++)
        {
            if (colleLevel >= SkillsItemOpen[i])
            {
                _SkillText[i].Hide(true);
                SkillBtns[i].controlIsEnabled = true;
                SkillBtns[i].Color = new Color(128f, 128f, 128f, 255f);
            }
            else
            {
                _SkillText[i].Hide(false);
                _SkillText[i].Text = "试炼谷\n" + SkillsItemOpen[i] + "\n级开启";
                SkillBtns[i].controlIsEnabled = false;
                SkillBtns[i].Color = Color.red;
            }
        }

        if (_ReJineng.skillSave.cbId == 0)
        {
            _Ji_Neng_Learn.Hide(true);
            _Ji_Neng_Text.Hide(true);
        }
        _ZsLearingButton.Hide(true);
        //判断技能按钮上是否有技能
        uint[] _equip_skills = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill;
        System.Collections.ArrayList _Learn_items = GameDatas.tServerUserData.c_gr_SkillInfo;
        int skillLenth = SkillBtns.Length;
        for (int i = 0; i < skillLenth; i++)
        {
            bool IsFound = false;
            for (int j = 0; j < _Learn_items.Count; j++)
            {
                CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                if (cmd_gr_skillinfo.skillSave.cbId == _equip_skills[i])
                {
                    IsFound = true;
                    break;
                }
            }
            if (!IsFound)
            {
                _equip_skills[i] = 0;
            }
        }
        for (int i = 0; i < skillLenth; i++)
        {
            SkillBtns[i].gameObject.active = true;
            EquipSkillItem esitem = SkillBtns[i].GetComponentInChildren<EquipSkillItem>();
            if (_equip_skills[i] == 0)
            {
                SkillBtns[i].isDraggable = false;
                SkillBtns[i].RemoveDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteUnActive();
            }
            else
            {
                SkillBtns[i].isDraggable = true;
                SkillBtns[i].SetDragDropDelegate(SkillLearnDragDelegate);
                esitem.SetSpriteActive((int)_equip_skills[i]);
            }
        }


        //技能表创建数据
        byte _occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        if (_occId != 0)
        {
            int _talent_id = GameDatas.tServerUserData.c_gr_l.cbTalentId;
            int _occ_id = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            int _level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
            string talentStr = string.Empty;
            //查询玩家是否有学习从职业配置表里拥有专属的技能
            for (int i = 0; i < _Learn_items.Count; i++)
            {
                CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[i];
                SqliteTransaction talentTrans = ClientSqllite.db.SqlConnection().BeginTransaction();
                string talentSql = "SELECT TalentId  FROM DT_SkllDtl WHERE SkillId ='" + cmd_gr_skillinfo.skillSave.cbId + "'";
                SqliteDataReader talentReader = ClientSqllite.db.ExecuteQuery(talentSql);
                talentTrans.Commit();
                while (talentReader.Read())
                {
                    int talentId = talentReader.GetInt32(talentReader.GetOrdinal("TalentId"));
                    if (talentId == (_occ_id - 1) * 5 + 5)
                    {
                        talentStr += " or SkillId='" + cmd_gr_skillinfo.skillSave.cbId + "' ";
                    }
                }
            }

            SqliteTransaction trans = ClientSqllite.db.SqlConnection().BeginTransaction();
            string sql = "SELECT SkillId,SkillName,SkillLevel,TalentId,Tuition,Draggable,SkillType FROM DT_SkllDtl WHERE OccupationId ='" + _occ_id + "' and NeedPlayerLevel<='" + _level + "' and ((TalentId = '" + ((_occ_id - 1) * 5 + 1) + "' or TalentId ='" + (_talent_id) + "') " + talentStr + " ) and (SkillLevel =100 or SkillLevel=1) order by Draggable asc";
            SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
            trans.Commit();

            _ji_Neng_Array.Clear();

            while (reader.Read())
            {
                CollegeSkill _coll_skill = new CollegeSkill();
                _coll_skill._skill_id = reader.GetInt32(reader.GetOrdinal("SkillId"));
                _coll_skill._Skill_oldId = _coll_skill._skill_id;
                _coll_skill._skill_name = reader.GetString(reader.GetOrdinal("SkillName"));
                _coll_skill._skill_level = reader.GetInt32(reader.GetOrdinal("SkillLevel"));
                _coll_skill._skill_Talent = reader.GetInt32(reader.GetOrdinal("TalentId"));
                _coll_skill._skill_Tuition = reader.GetInt32(reader.GetOrdinal("Tuition"));
                _coll_skill._skill_Draggable = reader.GetInt32(reader.GetOrdinal("Draggable"));
                _coll_skill._skill_type = reader.GetInt32(reader.GetOrdinal("SkillType"));
                if (_ji_Neng_Array.Count > 0)
                {
                    CollegeSkill _tColl_Skill = (CollegeSkill)_ji_Neng_Array[_ji_Neng_Array.Count - 1];
                    if (_tColl_Skill._skill_id / 100 != _coll_skill._skill_id / 100)
                    {
                        _ji_Neng_Array.Add(_coll_skill);
                    }
                }
                else
                {
                    _ji_Neng_Array.Add(_coll_skill);
                }
            }


            ArrayList _tempZeroLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 0)
                        {
                            _tempZeroLearn.Add(_coll_skill);
                            break;
                        }
                    }
                }
            }

            ArrayList _tempZeroNoLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 != _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 0)
                        {
                            bool isFound = false;
                            for (int z = 0; z < _tempZeroLearn.Count; z++)
                            {
                                CollegeSkill _coll_skill_t = (CollegeSkill)_tempZeroLearn[z];

                                if (_coll_skill_t._Skill_oldId / 100 == _coll_skill._skill_id / 100)
                                {
                                    isFound = true;
                                }
                            }
                            if (!isFound)
                            {
                                _tempZeroNoLearn.Add(_coll_skill);
                            }
                            break;
                        }
                    }
                }
            }
            ArrayList _tempOneLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 1)
                        {
                            _tempOneLearn.Add(_coll_skill);
                            break;
                        }
                    }
                }
            }

            ArrayList _tempOneNoLearn = new ArrayList();
            for (int i = 0; i < _ji_Neng_Array.Count; i++)
            {
                CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[i];
                if (_Learn_items.Count > 0)
                {
                    for (int j = 0; j < _Learn_items.Count; j++)
                    {
                        CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[j];
                        if (cmd_gr_skillinfo.skillSave.cbId / 100 != _coll_skill._skill_id / 100 && _coll_skill._skill_Draggable == 1)
                        {
                            bool isFound = false;
                            for (int z = 0; z < _tempOneLearn.Count; z++)
                            {
                                CollegeSkill _coll_skill_t = (CollegeSkill)_tempOneLearn[z];

                                if (_coll_skill_t._Skill_oldId / 100 == _coll_skill._skill_id / 100)
                                {
                                    isFound = true;
                                }
                            }
                            if (!isFound)
                            {
                                _tempOneNoLearn.Add(_coll_skill);
                            }
                            break;
                        }
                    }
                }
            }

            if (_Learn_items.Count > 0)
            {
                _ji_Neng_Array.Clear();
                for (int i = 0; i < _tempZeroLearn.Count; i++)
                {

                    _ji_Neng_Array.Add(_tempZeroLearn[i]);
                }
                for (int i = 0; i < _tempZeroNoLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempZeroNoLearn[i]);
                }
                for (int i = 0; i < _tempOneLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempOneLearn[i]);
                }
                for (int i = 0; i < _tempOneNoLearn.Count; i++)
                {
                    _ji_Neng_Array.Add(_tempOneNoLearn[i]);
                }
            }


            int count = _ji_Neng_Array.Count / 4 + 1;
            for (int i = 0; i < count; i++)
            {
                UIListItemContainer conobj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(i);
                JiNengItems _items = conobj.GetComponent<JiNengItems>();
                for (int j = 0; j < _items._btns.Length; j++)
                {
                    _items._btns[j].Value = false;
                }
            }
            Debug.Log("College Count " + _ji_Neng_Array.Count);
            int _item_index = 0;
            for (int i = 0; i < count; i++)
            {
                UIListItemContainer conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(i);
                JiNengItems _items = conObj.GetComponent<JiNengItems>();
                for (int j = 0; j < _items._btns.Length; j++)
                {
                    if (_item_index >= _ji_Neng_Array.Count)
                    {
                        _items.SetSpriteDisable(j);
                        continue;
                    }
                    CollegeSkill _coll_skill = (CollegeSkill)_ji_Neng_Array[_item_index];
                    _coll_skill._skill_index = i;
                    _coll_skill._jinengItems = _items;
                    _items._btns[j].Data = _coll_skill;
                    _items._btns[j].SetValueChangedDelegate(SkillTableDlegate);
                    if ((_coll_skill._skill_level == 100 && _coll_skill._skill_Tuition == 0) || (_coll_skill._skill_Tuition == 0))
                    {
                        _items.SetSpriteActive(j, _coll_skill._skill_id);
                    }
                    else
                    {
                        _items.SetSpriteUnActive(j, _coll_skill._skill_id);
                    }
                    if ((_occ_id - 1) * 5 + 5 == _coll_skill._skill_Talent)
                    {
                        _items.SetSpriteActive(j, _coll_skill._skill_id);
                    }
                    if (_Learn_items.Count > 0)
                    {
                        for (int z = 0; z < _Learn_items.Count; z++)
                        {
                            CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[z];
                            if (cmd_gr_skillinfo.skillSave.cbId / 100 == _coll_skill._skill_id / 100)
                            {
                                if (_coll_skill._skill_Draggable == 0)
                                {
                                    _items._btns[j].SetInputDelegate(SkillTablePtrDlegate);
                                }
                                _coll_skill._skill_id = (int)cmd_gr_skillinfo.skillSave.cbId;
                                _coll_skill._skill_level = cmd_gr_skillinfo.skillSave.cbLevel;
                                _items._btns[j].Data = _coll_skill;
                                if (_coll_skill._skill_id == _ReJineng.skillSave.cbId)
                                {
                                    _items._btns[j].Value = true;
                                    // A reselected skill in row 0 or 1 is already in view, so the
                                    // list is only updated. A later row is scrolled to.
                                    if (i < 2)
                                    {
                                        _Ji_Neng_Scrolllist.LateUpdate();
                                    }
                                    else
                                    {
                                        _Ji_Neng_Scrolllist.ScrollToItem(i, 0.5f);
                                    }
                                }
                                _items.SetSpriteActive(j, _coll_skill._skill_id);
                            }
                        }
                    }
                    _item_index++;
                }
            }
        }
        yield return _Ji_Neng_Scrolllist;
        if (_ReJineng.skillSave.cbId != 0)
        {
            ReSkillAttribute((int)_ReJineng.skillSave.cbId);
        }
        _ReJineng.skillSave.cbId = 0;
    }

    //学习成功
    public void TalentLearnSucess()
    {
        // After a talent is learned, the learn button and its text are disabled and hidden.
        _talent_learn.controlIsEnabled = false;
        _talent_learn.Hide(true);
        _talent_text.Hide(true);
    }

    /// <summary>
    /// Binds the talent buttons as initDlegate does, and auto-taps the button of the talent in
    /// cbTalentId. The learn button stays hidden whether or not a talent is known; it is only
    /// enabled when c_gr_talentInfo names one, whose data is then shown.
    /// </summary>
    public void initTalent()
    {
        int localTalentId = GameDatas.tServerUserData.c_gr_l.cbTalentId;
        int b_size = TalentBtns.Length;
        for (int i = 0; i < b_size; i++)
        {
            TalentBtns[i].SetValueChangedDelegate(TalentDlegate);
            int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            int talent_id = (occId - 1) * 5 + 1 + (i + 1);
            Debug.Log("职业￥￥￥￥￥￥￥ " + occId + "天赋id&&&&&&&&&&&&&&&&&&&& " + talent_id);
            TalentBtns[i].Data = talent_id;
            //已学习
            if (localTalentId != 0)
            {
                //初始化面板控制器
                if (localTalentId == talent_id)
                {
                    GameTools.AutoTap(TalentBtns[i]);
                }
            }
        }
        int tId = GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId;
        if (tId != 0)
        {
            _talent_learn.controlIsEnabled = true;
            _talent_learn.Hide(true);
            _talent_text.Hide(true);
            ReadTalentData(tId);
        }
        else
        {
            _talent_learn.controlIsEnabled = false;
            _talent_learn.Hide(true);
            _talent_text.Hide(true);
            ReadTalentData(-1);
        }
    }

    /// <summary>
    /// 天赋学习按键
    /// </summary>
    /// <param name="obj"></param>
    public void TalentLearnDlegate(IUIObject obj)
    {
        // Does nothing until a talent button is picked. With no talent learned it asks to learn.
        // With a different talent learned it asks to replace, warning that the old talent's skills
        // are forgotten. Re-picking the current talent opens no dialog.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        if (_talent_id == 0)
        {
            return;
        }
        int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        string sql = "SELECT TalentName , TalentDescrib FROM DT_Talent WHERE OccupationId = '" + occId + "' AND TalentID = '" + _talent_id + "'";
        Debug.Log(sql);
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
        string _name = string.Empty;
        while (reader.Read())
        {
            _name = reader.GetString(reader.GetOrdinal("TalentName"));
        }
        if (GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId == 0)
        {
            _TwoEnterText.Text = "[#000000]你确认要花费" + "[#ff0000]" + CleanCd.getNum(11) + "[#000000]金币,学习" + "[#ff0000]" + _name + "[#000000]天赋吗?";
            _enterButton.Data = 1;
            _SkillLearnTwoEnter.BringIn("_LearnTwoPanel");
        }
        //已学习
        else if (GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId != _talent_id)
        {
            _TwoEnterText.Text = "[#000000]你确认要花费" + "[#ff0000]" + CleanCd.getNum(11) + "[#000000]金币,学习" + "[#ff0000]" + _name + "[#000000]为新的天赋" + "吗?(之前的天赋技能将会被遗忘)";
            _enterButton.Data = 1;
            _SkillLearnTwoEnter.BringIn("_LearnTwoPanel");
        }
        Debug.Log(GameDatas.tServerUserData.c_gr_l.cbTalentId + "   @@@@ _talent_id " + _talent_id);
    }

    /// <summary>
    /// 天赋触发代理
    /// </summary>
    /// <param name="obj"></param>
    public void TalentDlegate(IUIObject obj)
    {
        // Shows the learn button only if the picked talent differs from cbTalentId. It records the
        // pick and sets wSubCode 4, so a later confirm in enterButtonDelegate (Data 1) goes
        // through College_Send as a talent learn.
        UIButton btn = (UIButton)obj;
        int data = (int)btn.Data;
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        GameTools.DoAnimation(btn.gameObject, 1, 0);
        int localTalentId = GameDatas.tServerUserData.c_gr_l.cbTalentId;
        if (localTalentId == data)
        {
            _talent_learn.controlIsEnabled = false;
            _talent_learn.Hide(true);
            _talent_text.Hide(true);
        }
        else
        {
            _talent_learn.controlIsEnabled = true;
            _talent_learn.Hide(false);
            _talent_text.Hide(false);
        }
        wSubCode = 4;
        _talent_id = data;
        ReadTalentData(_talent_id);
        Debug.Log("天赋<<<<>>>>> " + _talent_id);
    }
    //读取天赋数据
    public void ReadTalentData(int talentId)
    {
        // Clears the description list first. Passing -1 blanks the name and hides both talent
        // sprites; any other id loads the texture from Resources by id, then the name and
        // description for the player's occupation.
        _SetContinat.clearList();
        Debug.Log("@@@@@@@ " + talentId);
        if (talentId == -1)
        {
            _TanlentName.Text = string.Empty;
            _TanlentSprite.Hide(true);
            _TalentSpriteZ1.Hide(true);
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            return;
        }
        int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        string sql = "SELECT TalentName , TalentDescrib FROM DT_Talent WHERE OccupationId = '" + occId + "' AND TalentID = '" + talentId + "'";
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
        _TalentSpriteZ1.Hide(false);
        _TanlentSprite.Hide(false);
        _TanlentSprite.gameObject.renderer.material.mainTexture = Resources.Load("_View_TianFu/Talent/" + talentId) as Texture2D;
        while (reader.Read())
        {
            // Each row found sets the name and adds its description to the list. The name shown is
            // from the last row.
            string _name = reader.GetString(reader.GetOrdinal("TalentName"));
            _TanlentName.Text = "[#567f00]" + _name;
            string _describe = reader.GetString(reader.GetOrdinal("TalentDescrib")); ;
            _SetContinat.iniScrollList("[#9a5624]" + _describe);
        }
    }

    /// <summary>
    /// 技能学习事件函数
    /// </summary>
    /// <param name="obj"></param>
    public void JinengDelegate(IUIObject obj)
    {
        // Entry to the skill screen: clears the attribute views, sets the panel radio to the skill
        // panel, and navigates with transition type 0.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        closeCollegeRender();
        base.ViewInitRadio(NAVIGATION_MESSAGE.INIT_RADIO, PANEL_MGR_TYPE.PANEL_JINENG);
        delegateType = 0;
        Navigation(0);
    }

    /// <summary>
    /// 刷新后得到技能信息
    /// </summary>
    public void JinengDelegage()
    {
        // Does the same as JinengDelegate without needing a UI object.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        closeCollegeRender();
        base.ViewInitRadio(NAVIGATION_MESSAGE.INIT_RADIO, PANEL_MGR_TYPE.PANEL_JINENG);
        delegateType = 0;
        Navigation(0);
    }

    /// <summary>
    /// 天赋事件函数
    /// </summary>
    /// <param name="obj"></param>
    public void TianFuDelegate(IUIObject obj)
    {
        // Entry to the talent screen, sharing transition type 0 with the skill entry.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        closeCollegeRender();
        base.ViewInitRadio(NAVIGATION_MESSAGE.INIT_RADIO, PANEL_MGR_TYPE.PANEL_TIANFU);
        delegateType = 0;
        Navigation(1);
    }

    /// <summary>
    /// 专属技能
    /// </summary>
    /// <param name="obj"></param>
    public void ZhuanShuDelegate(IUIObject obj)
    {
        // Entry to the exclusive screen. delegateType 3 makes CreateZhuanShuSkill pop the current
        // view and go to the exclusive panel.
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        closeCollegeRender();
        base.ViewInitRadio(NAVIGATION_MESSAGE.INIT_RADIO, PANEL_MGR_TYPE.PANEL_ZHUANSHU);
        delegateType = 3;
        Navigation(2);
    }

    /// <summary>
    /// 技能栏目切换函数
    /// </summary>
    /// <param name="obj"></param>
    public void JiNengRadioDelegate(IUIObject obj)
    {
        // Tab switch to skills, run only when the radio turns on. delegateType 2 makes a pending
        // rebuild use the close-all / back transition.
        UIRadioBtn button = (UIRadioBtn)obj;
        if (button.Value)
        {
            UpdataeGameAudio(MUSIC.UIBTNCLICK);
            closeCollegeRender();
            delegateType = 2;
            NavigationBack(0);
        }
    }

    /// <summary>
    /// 天赋栏目切换函数
    /// </summary>
    /// <param name="obj"></param>
    public void TianFuRadioDelegate(IUIObject obj)
    {
        // Tab switch to talents, run only when the radio turns on.
        UIRadioBtn button = (UIRadioBtn)obj;
        if (button.Value)
        {

            UpdataeGameAudio(MUSIC.UIBTNCLICK);
            closeCollegeRender();
            delegateType = 2;
            NavigationBack(1);
        }
    }

    /// <summary>
    /// 专属技能栏目切换函数
    /// </summary>
    /// <param name="obj"></param>
    public void ZhuanShuRadioDelegate(IUIObject obj)
    {
        // Tab switch to exclusive skills. delegateType 5 behaves like 2 in CreateZhuanShuSkill.
        UIRadioBtn button = (UIRadioBtn)obj;
        if (button.Value)
        {
            UpdataeGameAudio(MUSIC.UIBTNCLICK);
            closeCollegeRender();
            delegateType = 5;
            NavigationBack(2);
        }
    }

    /// <summary>
    /// 隐藏学习按钮并清空技能属性显示
    /// </summary>
    public void closeCollegeRender()
    {
        // Hides both learn buttons and blanks the skill and exclusive attribute panels, so a
        // screen change never shows a stale selection.
        _Ji_Neng_Learn.Hide(true);
        _ZsLearingButton.Hide(true);
        _jinengAttribute.UpdateSkllImage(-1);
        _jinengAttribute.UpdateSkllAttribute(-1, _JiNengSetContinatMul);
        _ZhuanShuAttribute.UpdateSkllImage(-1);
        _ZhuanShuAttribute.UpdateSkllAttribute(-1, _ZhuAnShuSetContinatMul);
    }

    public void mubiaoBack()
    {
        // Return to the skill screen. With no skill data or an empty list it requests skill info
        // (sub-code 1). Otherwise it deselects the slots, deselects the table, auto-taps the first
        // button, scrolls to the top and shows the panels.
        if (!cmd_gr_skillinfo.HasValue||_Ji_Neng_Scrolllist.Count == 0)
        {
            Debug.Log("获取技能信息");
            wSubCode = 1;
            GetFSM().ChangeState(College_Send.Instance());
        }
        else
        {
            int len = SkillBtns.Length;
            for (int i = 0; i < len; i++)
            {
                SkillBtns[i].Value = false;
            }

            int lenLevel = _ji_Neng_Array.Count / 4 + 1;
            for (int i = 0; i < lenLevel; i++)
            {
                UIListItemContainer _conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(i);
                JiNengItems item = _conObj.GetComponent<JiNengItems>();
                for (int j = 0; j < item._btns.Length; j++)
                {
                    item._btns[j].Value = false;
                    if (i == 0 && j == 0)
                    {
                        GameTools.AutoTap(item._btns[j]);
                    }
                }
            }
            _Ji_Neng_Scrolllist.ScrollListTo(0);
            _Ji_Neng_Scrolllist.LateUpdate();
            ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
            ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
        }
    }


    public void NavigationBack(int type)
    {
        // Tab-switch navigation. It loads the back arrays, which dismiss the other tabs, then
        // shows each tab with close-all / back. Data that is missing is requested first, and the
        // rebuild then runs the transition.
        initNavigationBackArray(type);
        switch (type)
        {
            case 0:
                // An empty scroll list counts as missing data, so a list cleared elsewhere forces
                // a fresh request.
                if (!cmd_gr_skillinfo.HasValue||_Ji_Neng_Scrolllist.Count==0)
                {
                    Debug.Log("获取技能信息");
                    wSubCode = 1;
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    int colleLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
                    for (int i = 0; i < SkillsItemOpen.Length; i++)
                    {
                        if (colleLevel >= SkillsItemOpen[i])
                        {
                            _SkillText[i].Hide(true);
                            SkillBtns[i].controlIsEnabled = true;
                            SkillBtns[i].Color = new Color(128f, 128f, 128f, 255f);
                        }
                        else
                        {
                            _SkillText[i].Hide(false);
                            _SkillText[i].Text = "试炼谷\n" + SkillsItemOpen[i] + "\n级开启";
                            SkillBtns[i].controlIsEnabled = false;
                            SkillBtns[i].Color = Color.red;
                        }
                    }
                    int len = SkillBtns.Length;
                    for (int i = 0; i < len; i++)
                    {
                        SkillBtns[i].Value = false;
                    }

                    int lenLevel = _ji_Neng_Array.Count / 4 + 1;
                    _Ji_Neng_Scrolllist.ScrollListTo(0);
                    _Ji_Neng_Scrolllist.LateUpdate();
                    for (int i = 0; i < lenLevel; i++)
                    {
                        UIListItemContainer _conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(i);
                        JiNengItems item = _conObj.GetComponent<JiNengItems>();
                        for (int j = 0; j < item._btns.Length; j++)
                        {
                            item._btns[j].Value = false;
                            // The first table button is selected by setting Value directly.
                            // mubiaoBack uses AutoTap here instead.
                            if (i == 0 && j == 0)
                            {
                                item._btns[j].Value = true;
                            }
                        }
                    }

                    ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                    ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                }

                break;

            case 1:
                _TanlentSprite.Hide(true);
                //使天赋显示
                if (!cmd_gr_talentInfo.HasValue)
                {
                    wSubCode = 3;
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    initTalent();
                    ViewNavigation(NAVIGATION_MESSAGE.CLOSE_ALL_VIEW, _DissMiss);
                    ViewNavigation(NAVIGATION_MESSAGE.BACK_VIEW, _BringIn);
                }
                break;

            case 2:
                // Switching to the exclusive tab always drops any pending exclusive choice.
                cmd_gr_skillLearnSz = new CMD_GR_SkillLearn();
                if (!cmd_gr_skillinfo.HasValue)
                {
                    wSubCode = 1;
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    foreach (UIRadioBtn btn in _oneSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _twoSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _threeSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _fourSzGroup)
                    {
                        btn.Value = false;
                    }
                    base.UpdataViewItem(NAVIGATION_MESSAGE.UPDATA_PANELMANAGER, new int[] { (int)PANEL_MGR_TYPE.PANEL_ZHUANSHU });
                }
                break;
        }
    }

    public void Navigation(int type)
    {
        // Entry navigation from outside the college screens. It uses pop / go instead of close-all
        // / back; otherwise it matches NavigationBack.
        initNavigationArray(type);
        switch (type)
        {
            case 0:
                if (!cmd_gr_skillinfo.HasValue||_Ji_Neng_Scrolllist.Count==0)
                {
                    Debug.Log("获取技能信息");
                    wSubCode = 1;
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    int colleLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;
                    for (int i = 0; i < SkillsItemOpen.Length; i++)
                    {
                        if (colleLevel >= SkillsItemOpen[i])
                        {
                            _SkillText[i].Hide(true);
                            SkillBtns[i].controlIsEnabled = true;
                            SkillBtns[i].Color = new Color(128f, 128f, 128f, 255f);
                        }
                        else
                        {
                            _SkillText[i].Hide(false);
                            _SkillText[i].Text = "试炼谷\n" + SkillsItemOpen[i] + "\n级开启";
                            SkillBtns[i].controlIsEnabled = false;
                            SkillBtns[i].Color = Color.red;
                        }
                    }
                    int len = SkillBtns.Length;
                    for (int i = 0; i < len; i++)
                    {
                        SkillBtns[i].Value = false;
                    }

                    int lenLevel = _ji_Neng_Array.Count / 4 + 1;
                    _Ji_Neng_Scrolllist.ScrollListTo(0);
                    _Ji_Neng_Scrolllist.LateUpdate();
                    for (int i = 0; i < lenLevel; i++)
                    {
                        UIListItemContainer _conObj = (UIListItemContainer)_Ji_Neng_Scrolllist.GetItem(i);
                        JiNengItems item = _conObj.GetComponent<JiNengItems>();
                        for (int j = 0; j < item._btns.Length; j++)
                        {
                            item._btns[j].Value = false;
                            if (i == 0 && j == 0)
                            {
                                item._btns[j].Value = true;
                            }
                        }
                    }

                    ViewNavigation(NAVIGATION_MESSAGE.POP_VIEW, _DissMiss);
                    ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                }
                break;

            case 1:
                _TanlentSprite.Hide(true);
                //使天赋显示
                if (!cmd_gr_talentInfo.HasValue)
                {
                    // Requesting talent info also empties the skill list. The next skill-tab visit
                    // then finds Count 0 and requests skill info again.
                    _Ji_Neng_Scrolllist.ClearList(true);
                    wSubCode = 3;
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    initTalent();
                    ViewNavigation(NAVIGATION_MESSAGE.POP_VIEW, _DissMiss);
                    ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _BringIn);
                }
                break;

            case 2:
                cmd_gr_skillLearnSz = new CMD_GR_SkillLearn();
                if (!cmd_gr_skillinfo.HasValue)
                {
                    _Ji_Neng_Scrolllist.ClearList(true);
                    wSubCode = 1;
                    Debug.Log("发送数据到服务器获取专属技能信息");
                    GetFSM().ChangeState(College_Send.Instance());
                }
                else
                {
                    foreach (UIRadioBtn btn in _oneSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _twoSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _threeSzGroup)
                    {
                        btn.Value = false;
                    }
                    foreach (UIRadioBtn btn in _fourSzGroup)
                    {
                        btn.Value = false;
                    }
                    base.UpdataViewItem(NAVIGATION_MESSAGE.UPDATA_PANELMANAGER, new int[] { (int)PANEL_MGR_TYPE.PANEL_ZHUANSHU });
                }
                break;
        }
    }

    //type => 0  技能 1 天赋 2 专属
    public void initNavigationArray(int type)
    {
        // For type 0 (skill), 1 (talent) and 2 (exclusive), sets which views to show and hide.
        // Each array is then wrapped in a new dictionary keyed by the local-player controller.
        switch (type)
        {
            case 0:
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_JINENG, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_ZIYUAN };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU };
                break;

            case 1:
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TIANFU, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_ZIYUAN, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU };
                break;

            case 2:
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_ZHUANSHU, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_ZIYUAN };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU };
                break;
        }
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, BringInBackPgk);
    }

    /// <summary>
    /// The back variant also dismisses the college menu, the other tabs and the description panels.
    /// The talent case additionally hides the college sprite and the exclusive description.
    /// </summary>
    public void initNavigationBackArray(int type)
    {
        switch (type)
        {
            case 0:
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_JINENG, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_MENU, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE, (int)NAVIGATION_VIEW.VIEW_PANEL_TIANFU, (int)NAVIGATION_VIEW.VIEW_PANEL_ZHUANSHU, (int)NAVIGATION_VIEW.VIEW_PANEL_DESC };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU, (int)NAVIGATION_VIEW.VIEW_PANEL_DESC };
                break;

            case 1:
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TIANFU, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_MENU, (int)NAVIGATION_VIEW.VIEW_PANEL_JINENG, (int)NAVIGATION_VIEW.VIEW_PANEL_ZHUANSHU, (int)NAVIGATION_VIEW.VIEW_PANEL_DESC, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE, (int)NAVIGATION_VIEW.VIEW_PANEL_DESC_ZHUANSHU };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU };
                break;

            case 2:
                Debug.Log("初始化专属导航");
                BringInPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_ZHUANSHU, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGERENDER, (int)NAVIGATION_VIEW.VIEW_PANEL_CENTER_TOP_EFFECT, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_SPRITE };
                DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE, (int)NAVIGATION_VIEW.VIEW_PANEL_COLLEGE_MENU, (int)NAVIGATION_VIEW.VIEW_PANEL_JINENG, (int)NAVIGATION_VIEW.VIEW_PANEL_TIANFU, (int)NAVIGATION_VIEW.VIEW_PANEL_DESC };
                BringInBackPgk = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_TOP_MENU };
                break;
        }
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, BringInBackPgk);
    }
    #endregion

    /// <summary>
    /// 状态机
    /// </summary>
    void Update()
    {
        // Drives the state machine once per frame.
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<College> GetFSM()
    {
        return m_pStateMachine;
    }

    /// <summary>
    /// Messages addressed to this entity are passed to the state machine.
    /// </summary>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void CmdToServer(int m_wSubCode)
    {
        // Builds the payload for a sub-code. Codes 1, 3 and 7 send an empty payload; 2, 4, 5 and 6
        // serialize their request structs with StructToBytes. The package is then sent with this
        // entity's ID as the main command and the sub-code as the sub command.
        byte[] dataObj = null;
        switch (m_wSubCode)
        {
            case 1:     //请求技能信息
                Debug.Log("请求技能信息");
                // The learned-skill list is replaced with an empty one before skill info is
                // requested.
                GameDatas.tServerUserData.c_gr_SkillInfo = new System.Collections.ArrayList();
                dataObj = new byte[0];
                break;

            case 2:     //技能学习
                CMD_GR_SkillLearn cmd_gr_skilllearn = new CMD_GR_SkillLearn();
                cmd_gr_skilllearn.dwSkillID = (uint)_learn_dwSkillID;
                cmd_gr_skilllearn.dwLevel = (uint)_learn_dwLevel;
                Debug.Log(_learn_dwSkillID + " " + _learn_dwLevel);
                dataObj = GameTools.StructToBytes(cmd_gr_skilllearn);
                break;

            case 3:     //天赋信息
                dataObj = new byte[0];
                break;

            case 4:     //天赋学习
                CMD_GR_TalentlLearn cmd_gr_talentLearn = new CMD_GR_TalentlLearn();
                cmd_gr_talentLearn.dwTalentlID = (uint)_talent_id;
                dataObj = GameTools.StructToBytes(cmd_gr_talentLearn);
                break;

            case 5:     //专属技能学习
                dataObj = GameTools.StructToBytes(cmd_gr_skillLearnSz);
                break;

            case 6:     //技能更换
                isChangeSkill = false;
                // cmd_gr_skillchange is serialized here but not reset; GameDatasSkill resets it
                // once the change is applied.
                dataObj = GameTools.StructToBytes(cmd_gr_skillchange);
                break;

            case 7:     //一键清除
                dataObj = new byte[0];
                break;
        }
        SystemPackage package = new SystemPackage();
        package.state = GameDatas.sGameState;
        package.wMainCmdID = (ushort)ID();
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)dataObj.Length;
        package.dataObj = dataObj;
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1001, 2000, this, package, null);
    }

    /// <summary>
    /// 天赋帮助
    /// </summary>
    /// <param name="obj"></param>
    public void talentHelp(IUIObject obj)
    {
        // Fills the shared help item with the talent help text, resets the help list to that
        // single item at the top, and shows the description panel.
        _helpItem.Text = "[#FF0000]什么是天赋?\n" +
            "[#FF3300]当玩家等级和试炼谷等级都达到10级时,可以在试炼谷中学习某种天赋.\n\n" +
            "每个职业的天赋分为3种,在战斗中表现和发挥各有不同.比如战士可以学习强大的杀伤性天赋,或者超强防御能力的救世天赋.玩家可以根据当前战斗的需要来调整适当的天赋." +
            "\n\n当玩家学习某种天赋后,会开启当前天赋下所有附加技能的学习条件." +
            "\n\n天赋的存在性是唯一的,如果玩家切换了另一种天赋,会遗忘之前的天赋技能." +
            "\n\n天赋技能一经学过,就不会遗忘,如果天赋切换回来,之前学过的当前天赋技能就会出现." +
            "\n\n学习和更换天赋的价格都为10金币.";

        _helpList.ClearList(false);
        _helpList.AddItem(_helpItem);
        _helpList.ScrollListTo(0);
        // DissMissPkg and _DissMiss are overwritten here and passed to GO_VIEW. Navigation and
        // NavigationBack rebuild both before they use them.
        DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_DESC_TIANFU };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _DissMiss);
    }

    /// <summary>
    /// 专属帮助
    /// </summary>
    /// <param name="obj"></param>
    public void zhuanShuHelp(IUIObject obj)
    {
        // Exclusive-skill help. It uses the same help list and shows the same description panel as
        // talentHelp.
        _helpItem.Text = "[#FF0000]什么是专属技能?[#FF3300]\n\n当玩家的角色等级分别达到13;22;31;40的时候,可开启对应阶段下的专属技能."
        + "\n\n每一阶段的专属技能分为3种,玩家可根据自己的喜好或战斗的需要,学习其中某个专属技能."
        + "\n\n每个阶段的专属技能学习是唯一的,不能同时学习同一阶段下的1个以上的专精技能."
        + "\n\n玩家可以根据自己的需要更换专属技能的学习."
        + "\n\n当学习新的专属技能时,会遗忘之前的专属技能专属技能无需升级,均为实用性极强的战斗技,专属阶段越靠后,技能越强大!"
        + "\n\n学习和更换专属技能的价格均为50金币.";
        _helpList.ClearList(false);
        _helpList.AddItem(_helpItem);
        _helpList.ScrollListTo(0);
        DissMissPkg = new int[] { (int)NAVIGATION_VIEW.VIEW_PANEL_DESC_TIANFU };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add((int)NAVIGATION_CONTROLER_TYPE.PANEL_CONTROLER_localPlayer, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.GO_VIEW, _DissMiss);
    }
}
