/*
 * Drives a panel that lists the entries of DT_CstmsPssInf for one DuplicateID, each paired with a
 * star byte, together with HP/MP bars, equipped skills and attribute text. FuBenTable builds the
 * list and fills dict, which maps each entry ID to its byte. FuBenListener later passes that same
 * dict, inside a XiaoData, with message 236, and then brings in package 60. Three buttons are
 * shown or hidden depending on building level and job line. Each of them dismisses packages 59 and
 * 57, hands off to another component, sets the static IsZzXiaoChange and tags a back button with a
 * negative number. Start sets up the state machine and registers ID 233.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Collections;
using EasyMotion2D;

public class ZZXiao : BaseGameEntity
{
    public UIPanel _ZhengZhan_Xiao_Panel;
    public CMD_GR_HPMPNeedInfo _CMD_GR_HPMPNeedInfo;
    public ViewNavigation _viewNavigation;
    public BuildingLevelUp _BuildingLevelUp;
    public College _College;
    public FoodPriceChange _Food_PriceChange;
    public Convm _Convm;
    /// <summary>
    /// Static, so it is shared by every instance. initChangeDelegate resets it to false, and each
    /// of the three change handlers sets it to true.
    /// </summary>
    public static bool IsZzXiaoChange;

    [HideInInspector]
    public int panelType;
    [HideInInspector]
    public UIScrollList _currentScrollList;
    public GameObject itemObjFirst;
    public GameObject itemObj;
    [HideInInspector]
    public GameObject tempObj;
    public UIScrollList secondlist;
    public UIButton tiaozheng;
    public UIButton mofabtn;
    public UIButton shengmingbtn;
    public UIProgressBar hpbar;
    public UIProgressBar mpbar;
    public SpriteText hpvalue;
    public SpriteText mpvalue;

    public SpriteText jineng1;
    public SpriteText jineng2;
    public SpriteText jineng3;
    public SpriteText jineng4;

    public SpriteText jingli;
    public SpriteText tianfu;
    private StateMachine<ZZXiao> m_pStateMachine;
    /// <summary>
    /// Built anew by each CreateFuBenListTable run. FuBenListener hands out this same instance, not
    /// a copy.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, byte> dict;
    void Start()
    {
        m_pStateMachine = new StateMachine<ZZXiao>(this);
        this.SetID(233);
        m_pStateMachine.SetGlobalStateState(ZZXiao_Global.Instance());
        m_pStateMachine.SetCurrentState(ZZXiao_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        initChangeDelegate();
    }

    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public void initChangeDelegate()
    {
        // Needs the inspector references tiaozheng, mofabtn, shengmingbtn and
        // _ZhengZhan_Xiao_Panel, because Start calls this right away.
        this.tiaozheng.SetValueChangedDelegate(changeSkillDelegete);
        this.mofabtn.SetValueChangedDelegate(changeMpDelegate);
        this.shengmingbtn.SetValueChangedDelegate(changeHpDelegate);

        IsZzXiaoChange = false;
        this._ZhengZhan_Xiao_Panel.SetValueChangedDelegate(ZZXiaoPanelDel);
    }

    public void ZZXiaoPanelDel(IUIObject obj)
    {
        // _currentScrollList is null until the first table is built, so a panel change before that
        // does nothing.
        if (_currentScrollList != null)
        {
            this._currentScrollList.UpdateCamera();
        }
    }
    public void changeSkillDelegete(IUIObject obj)
    {
        // Dismisses packages 59 and 57 through a fresh single-key dictionary before handing off.
        // The HP and MP handlers do the same.
        this.DissMissPkg = new int[] { 59, 57 };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        this.ViewNavigation(NAVIGATION_MESSAGE.OUT, _DissMiss);

        _College.JinengDelegage();
        IsZzXiaoChange = true;

        // -2 on _magic_book_back here, while the HP and MP handlers put -4 and -3 on _back_btn.
        this._viewNavigation._magic_book_back.Data = -2;
    }

    public void changeHpDelegate(IUIObject obj)
    {
        int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        int tfood = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        int needFood = 0;

        this.DissMissPkg = new int[] { 59, 57 };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        this.ViewNavigation(NAVIGATION_MESSAGE.OUT, _DissMiss);

       
        _Food_PriceChange.PriceChangeDelegate();
        IsZzXiaoChange = true;
        this._viewNavigation._back_btn.Data = -4;
    }

    public void changeMpDelegate(IUIObject obj)
    {
        int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        int magicP = (int)GameDatas.tServerUserData.c_gr_l.dwMagicPoints;
        int maxMagicP = 0;

        //--读取数据表
        string commandText = "SELECT Mp FROM DT_LvlPrprtyDtl WHERE Level =" + "'" + level + "'";
        // Reads the Mp cap for the player's level. If no row matches, the cap stays 0.
        SqliteDataReader sqliteReader = ClientSqllite.db.ExecuteQuery(commandText);
        while (sqliteReader.Read())
        {
            maxMagicP = sqliteReader.GetInt32(sqliteReader.GetOrdinal("Mp"));
        }

        // Already full means no navigation and no flag change, only a dialogue. With a cap of 0,
        // any non-negative magicP returns here.
        if (magicP >= maxMagicP)
        {
            this.dialogue(100, "当前满蓝不需要补充");
            return;
        }

        this.DissMissPkg = new int[] { 59, 57 };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        this.ViewNavigation(NAVIGATION_MESSAGE.OUT, _DissMiss);
        
        _Convm.CovmChangeDelegate();
        IsZzXiaoChange = true;
        this._viewNavigation._back_btn.Data = -3;
    }

    public void changeHp()
    {
        //--转换成int类型
        int tfood = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        int needFood = 0;
        // Shows food capped at dwMaxHp. For example, 250 food with a max HP of 200 gives
        // UpdataHp(200), and 120 food gives UpdataHp(120).
        if (tfood >= GameDatas.tServerUserData.c_gr_l.dwMaxHp)
        {
            this.UpdataHp((int)GameDatas.tServerUserData.c_gr_l.dwMaxHp);
        }
        else
        {
            this.UpdataHp(tfood);
        }
    }

    public void changeMp()
    {
        int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        int magicP = (int)GameDatas.tServerUserData.c_gr_l.dwMagicPoints;
        int maxMagicP = 0;

        //--读取数据表
        string commandText = "SELECT Mp FROM DT_LvlPrprtyDtl WHERE Level =" + "'" + level + "'";
        SqliteDataReader sqliteReader = ClientSqllite.db.ExecuteQuery(commandText);
        while (sqliteReader.Read())
        {
            maxMagicP = sqliteReader.GetInt32(sqliteReader.GetOrdinal("Mp"));
        }

        // Same cap as changeMpDelegate: with 80 points and a cap of 60, UpdataMp(60) is called.
        if (magicP >= maxMagicP)
        {
            this.UpdataMp(maxMagicP);
        }
        else
        {
            this.UpdataMp(magicP);
        }
    }

    public StateMachine<ZZXiao> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void FuBenTable(UIScrollList _scrolllist, int[] _int, byte[] _byte)
    {
        StartCoroutine(CreateFuBenListTable(_scrolllist, _int, _byte));
    }

    protected IEnumerator CreateFuBenListTable(UIScrollList _scrolllist, int[] _int, byte[] _byte)
    {
        // From main level 15 upward, the MP and HP buttons are shown and enabled. Below that they
        // are hidden and disabled.
        int mainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
        if (mainLevel >= 15)
        {
            mofabtn.Hide(false);
            mofabtn.controlIsEnabled = true;

            shengmingbtn.Hide(false);
            shengmingbtn.controlIsEnabled = true;
        }
        else
        {
            mofabtn.Hide(true);
            mofabtn.controlIsEnabled = false;

            shengmingbtn.Hide(true);
            shengmingbtn.controlIsEnabled = false;
        }

        // cbMainJobLine 3 or more shows and enables tiaozheng. Otherwise it is hidden and
        // disabled.
        byte mainLine = (byte)GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        if (mainLine >= 3)
        {
            tiaozheng.Hide(false);
            tiaozheng.controlIsEnabled = true;
        }
        else
        {
            tiaozheng.Hide(true);
            tiaozheng.controlIsEnabled = false;
        }

        // Kept so ZZXiaoPanelDel can refresh this list's camera later.
        _currentScrollList = _scrolllist;
        dict = new Dictionary<int, byte>();
        _scrolllist.ScrollListTo(0f);
        _scrolllist.ClearList(true);

        // _int must hold at least two values: [0] is the DuplicateID to query and [1] is the
        // number of entries to show.
        int guanKaId = _int[0];
        int fuBenCount = _int[1];
        Debug.Log("this is the fubencount de value : " + fuBenCount);
        int[] tempDatas = new int[fuBenCount];
        string[] tempNames = new string[fuBenCount];
        int[] tempFuBenToDa = new int[fuBenCount];
        byte[] tempXingji = _byte;
        for (int i = 0; i < _byte.Length; i++)
        {
            Debug.Log(" aaaaaa " + _byte[i]);
        }
        int tempCount = 0;
        //--读取数据表
        SqliteDataReader sqliteReader = ClientSqllite.db.ExecuteQuery("select * from DT_CstmsPssInf where DuplicateID = '" + guanKaId + "'");
        while (sqliteReader.Read())
        {
            tempDatas[tempCount] = sqliteReader.GetInt32(sqliteReader.GetOrdinal("ID"));
            tempNames[tempCount] = sqliteReader.GetString(sqliteReader.GetOrdinal("Name"));
            tempFuBenToDa[tempCount] = sqliteReader.GetInt32(sqliteReader.GetOrdinal("DuplicateID"));
            // Star bytes are matched by read position, so _byte[k] belongs to the k-th row. Add
            // throws if two rows share an ID.
            byte tempT = _byte[tempCount];
            dict.Add(tempDatas[tempCount], tempT);
            tempCount++;
            // Stops after fuBenCount rows even when the query returns more.
            if (tempCount == fuBenCount)
            {
                break;
            }
        }
        int instantiateCount = 0;
        // Same row layout as the ZZDa list. Buttons get FuBenListener, a texture keyed by
        // DuplicateID and their own star byte instead of 0.
        for (int i = 0; i < fuBenCount; i += MapSys.guanLanFubenItem3)
        {
            if (i % MapSys.guanLanFubenItem3 == 0)
            {
                if (i == 0)
                {
                    tempObj = (GameObject)GameObject.Instantiate(itemObjFirst);
                }
                else
                {
                    tempObj = (GameObject)GameObject.Instantiate(itemObj);
                }
                instantiateCount++;
                _scrolllist.AddItem(tempObj);
            }

            GuanKaItem tempGKI = tempObj.GetComponent<GuanKaItem>();
            int tempNum = i + 3;
            // The partial last row fills fuBenCount % guanLanFubenItem3 buttons and calls
            // setSpriteRender(j, true) on the rest.
            if (tempNum > fuBenCount)
            {
                for (int j = 0; j < (fuBenCount % MapSys.guanLanFubenItem3); j++)
                {
                    tempGKI.itemButtons[j].Data = tempDatas[i + j];
                    tempGKI.itemButtons[j].SetValueChangedDelegate(FuBenListener);
                    tempGKI.setSpriteTexture(j, tempFuBenToDa[i + j], tempNames[i + j]);
                    tempGKI.SetXingJi(j, tempXingji[i + j]);
                    Debug.Log("副本按钮的id : " + tempDatas[i + j] + " >>>>value : " + tempXingji[i + j]);
                }
                for (int j = (fuBenCount % MapSys.guanLanFubenItem3); j < MapSys.guanLanFubenItem3; j++)
                {
                    tempGKI.setSpriteRender(j, true);
                }
            }
            else
            {
                for (int j = 0; j < tempGKI.itemButtons.Length; j++)
                {
                    tempGKI.itemButtons[j].Data = tempDatas[i + j];
                    tempGKI.itemButtons[j].SetValueChangedDelegate(FuBenListener);
                    tempGKI.setSpriteTexture(j, tempFuBenToDa[i + j], tempNames[i + j]);
                    tempGKI.SetXingJi(j, tempXingji[i + j]);
                    Debug.Log("副本按钮的id : " + tempDatas[i + j]+" >>>>value : "+ tempXingji[i + j]);
                }
            }
        }


        // Unlike the ZZDa list, the scroll to the end happens before the yield, and only the
        // camera update and the message wait.
        if (instantiateCount > 2)
        {
            Debug.Log("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%InstantiateCount : " + instantiateCount);
            _scrolllist.ScrollListTo(1f);
        }


        yield return _scrolllist;
        _scrolllist.UpdateCamera();
        // Sends message 618 with 1001 and the entry count as extra data.
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), 618, 1001
            , this, fuBenCount, null);
    }

    /// <summary>
    /// Stores the pressed ID in PublicBianLiang.xiaoguankaId, sends it with dict, then brings in
    /// the next panel.
    /// </summary>
    public void FuBenListener(IUIObject obj)
    {
        UIButton so = (UIButton)obj;
        PublicBianLiang.xiaoguankaId = (int)so.Data;

        int dataId = (int)so.Data;

        XiaoData _xiaoD;
        _xiaoD = new XiaoData();
        _xiaoD.xiaoId = dataId;
        _xiaoD.xiaoDic = dict;

        Debug.Log("副本按钮ID : " + dataId);
        // Message 236 with 2 carries the XiaoData. dict still holds the star bytes of the current
        // list.
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), 236, 2,
            this, _xiaoD, null);

        panelType = (int)ZZX_EventType.ZZ_Xiao_FuBen_Come_Out;
        Navigation();
    }

    [HideInInspector]
    public void Navigation()
    {
        // initNavigationArray runs first so _DissMiss and _BringIn reflect panelType. Only
        // ZZ_Xiao_FuBen_Come_Out navigates: out first, then in.
        this.initNavigationArray();
        switch (panelType)
        {
            case (int)ZZX_EventType.ZZ_Xiao_FuBen_Come_Out:
                this.ViewNavigation(NAVIGATION_MESSAGE.OUT, _DissMiss);
                this.ViewNavigation(NAVIGATION_MESSAGE.IN, _BringIn);
                break;
            case (int)ZZX_EventType.ZZ_Xiao_FuBen_Come_Back:
                break;
            case (int)ZZX_EventType.ZZ_Xiao_Went_Off:
                break;
        }
    }

    public void initNavigationArray()
    {
        switch (panelType)
        {
            case (int)ZZX_EventType.ZZ_Xiao_FuBen_Come_Out:
                this.BringInPkg = new int[] { 60 };
                // A one-element array, so the dismiss list holds the single value 0.
                this.DissMissPkg = new int[1];

                this.BringInBackPgk = new int[] { 60 };
                this.DissMissBackPgk = new int[1];
                break;
        }

        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }

    /// <summary>
    /// Shows a dialogue when HP is exactly 1, then fills both bars and their "value / top" labels
    /// from _CMD_GR_HPMPNeedInfo.
    /// </summary>
    public void ShowHpMp()
    {
        int hp = 0;
        hp = (int)_CMD_GR_HPMPNeedInfo.hp;
        if (hp == 1)
        {
            this.dialogue(0, "剩余血量为1,请及时补充粮食.");
        }

        int tophp = 0;
        tophp = (int)_CMD_GR_HPMPNeedInfo.tophp;
        int mp = 0;
        mp = (int)_CMD_GR_HPMPNeedInfo.mp;
        int topmp = 0;
        topmp = (int)_CMD_GR_HPMPNeedInfo.topmp;

        // Set to 1 and then to the ratio. For example, hp 30 and tophp 120 give 0.25.
        hpbar.Value = 1;
        hpbar.Value = (float)hp / (float)tophp;
        hpvalue.Text = "[#4e301d]" + hp + " / " + tophp + "[#]";

        mpbar.Value = 1;
        mpbar.Value = (float)mp / (float)topmp;
        mpvalue.Text = "[#4e301d]" + mp + " / " + topmp + "[#]";
    }

    /// <summary>
    /// Uses the stored top HP, so only the current value changes. UpdataMp works the same way for
    /// MP.
    /// </summary>
    public void UpdataHp(int _hp)
    {
        int tophp = 0;
        tophp = (int)_CMD_GR_HPMPNeedInfo.tophp;
        hpbar.Value = 1;
        hpbar.Value = (float)_hp / (float)tophp;
        hpvalue.Text = "[#4e301d]" + _hp + " / " + tophp + "[#]";
    }

    public void UpdataMp(int _mp)
    {
        int topmp = 0;
        topmp = (int)_CMD_GR_HPMPNeedInfo.topmp;
        mpbar.Value = 1;
        mpbar.Value = (float)_mp / (float)topmp;
        mpvalue.Text = "[#4e301d]" + _mp + " / " + topmp + "[#]";
    }

    /// <summary>
    /// Labels are reset first, so slots end with no name when the lookup finds nothing.
    /// </summary>
    public void ShowSkills()
    {
        jineng1.Text = "[#4e301d]技能1 : [#]";
        jineng2.Text = "[#4e301d]技能2 : [#]";
        jineng3.Text = "[#4e301d]技能3 : [#]";
        jineng4.Text = "[#4e301d]技能4 : [#]";
        string[] _skillName = new string[4];
        string[] _skillLv = new string[4];
        uint[] _skillId = new uint[4];

        // Equipped skills from the server are used when present, and the four skill fields of
        // _CMD_GR_HPMPNeedInfo otherwise. Both paths read exactly four IDs.
        if (GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill != null)
        {
            Debug.Log("内粗那种##### " + GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[0]);
            _skillId[0] = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[0];
            _skillId[1] = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[1];
            _skillId[2] = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[2];
            _skillId[3] = GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[3];
        }
        else
        {
            _skillId[0] = _CMD_GR_HPMPNeedInfo.skill1;
            _skillId[1] = _CMD_GR_HPMPNeedInfo.skill2;
            _skillId[2] = _CMD_GR_HPMPNeedInfo.skill3;
            _skillId[3] = _CMD_GR_HPMPNeedInfo.skill4;
        }
         
        if (_skillId != null)
        {
            for(int i = 0; i < _skillId.Length; i++)
            {
                Debug.Log("技能ID::####   " + _skillId[i]);
                SqliteDataReader _SqliteDataReader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _skillId[i] + "'");
                while (_SqliteDataReader.Read())
                {
                    _skillName[i] = _SqliteDataReader.GetString(_SqliteDataReader.GetOrdinal("SkillName"));
                    int tmp = _SqliteDataReader.GetInt32(_SqliteDataReader.GetOrdinal("SkillLevel"));
                    // Level 100 is shown as "(Max)". For example, 7 becomes "(lv7)".
                    if (tmp == 100)
                    {
                        _skillLv[i] = "(Max)";
                    }
                    else
                    {
                        _skillLv[i] = "(lv" + tmp + ")";
                    }
                }
            }
        }

        // An ID of 0 gets the fixed not-equipped label instead of a name and level.
        if (_skillId[0] == 0)
        {
            jineng1.Text = "[#4e301d]技能1 : 未装备技能[#]";
        }
        else
        {
            jineng1.Text = "[#4e301d]技能1 : " + _skillName[0] + _skillLv[0] + "[#]";
        }
        if(_skillId[1] == 0)
        {
            jineng2.Text = "[#4e301d]技能2 : 未装备技能[#]";
        }
        else
        {
            jineng2.Text = "[#4e301d]技能2 : " + _skillName[1] + _skillLv[1] + "[#]";
        }
        if (_skillId[2] == 0)
        {
            jineng3.Text = "[#4e301d]技能3 : 未装备技能[#]";
        }
        else
        {
            jineng3.Text = "[#4e301d]技能3 : " + _skillName[2] + _skillLv[2] + "[#]";
        }
        if (_skillId[3] == 0)
        {
            jineng4.Text = "[#4e301d]技能4 : 未装备技能[#]";
        }
        else
        {
            jineng4.Text = "[#4e301d]技能4 : " + _skillName[3] + _skillLv[3] + "[#]";
        }
    }

    public void ShowAttribute()
    {
        int jingli_num = (int)GameDatas.tServerUserData.c_gr_l.dwStaminaPoints;
        int talent = GameDatas.tServerUserData.c_gr_l.cbTalentId;

        jingli.Text = "[#4e301d]精力 : " + jingli_num + "[#]";
        // Talent 0 uses a fixed label. Otherwise each matching TalentName row rewrites the text,
        // so the last one wins. With no row, the text is left unchanged.
        if (talent == 0)
        {
            tianfu.Text = "[#4e301d]天赋 : 未学习天赋";
        }
        else
        {
            string str_tf = "SELECT TalentName  FROM DT_Talent WHERE TalentID = '" + talent + "'";
            SqliteDataReader Reader_tf = ClientSqllite.db.ExecuteQuery(str_tf);
            while (Reader_tf.Read())
            {
                string tf_file = Reader_tf.GetString(Reader_tf.GetOrdinal("TalentName"));
                tianfu.Text = "[#4e301d]天赋 : " + tf_file + "[#]";
            }
        }
    }
}
