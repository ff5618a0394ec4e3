/*
 * Fills most of the city screen's labels, progress bars and icons from the shared server snapshot
 * in GameDatas.tServerUserData and from lookup tables in the local SQLite database. One scene
 * instance publishes itself as a static singleton in Awake. In Start it builds a state machine,
 * registers with EntityManager and fills the resource, rank and building labels; after that, each
 * frame's update and every incoming telegram go to that state machine. The many ViewUpdata… and
 * ViewUpdate… methods are refresh entry points: some recompute values here, others forward to a
 * panel component held in a public field. Several of them also write results back into the
 * snapshot, and two once-a-second countdowns decrement snapshot fields, so later readers of
 * GameDatas see the changed numbers.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Text;
using UnityEngine;

/// <summary>
/// Game entity that holds references to many UI widgets and panel components, all public fields
/// that this class reads but never assigns. A field left unset only matters to the methods that
/// touch it: most methods dereference their labels directly, while ViewUpdataActorAttribute checks
/// each attribute label for null before writing it.
/// </summary>
public class UpdataViewItem : BaseGameEntity
{
    // 对单例对象的静态引用
    public static UpdataViewItem instance;

    //当前状态
    StateMachine<UpdataViewItem> m_pStateMachine;

    public UIProgressBar _hpBar;
    public UIProgressBar _mpBar;
    // 生命值
    public SpriteText Hp;
    // 魔法值
    public SpriteText Mp;
    // 物理攻击
    public SpriteText PhysicalDamage;
    // 最大伤害
    public SpriteText MaxDamage;
    // 最小伤害
    public SpriteText MinDamage;
    // 速度
    public SpriteText Speel;
    // 力量
    public SpriteText Stenth;
    // 魔法伤害
    public SpriteText MagicHurt;
    // 智力
    public SpriteText Brains;
    // 会心一击
    public SpriteText Critical;
    // 敏捷
    public SpriteText Agile;
    // 命中
    public SpriteText Target;
    // 防御
    public SpriteText Armor;
    // 回避
    public SpriteText Dodge;
    // 体力
    public SpriteText Endurance;
    // 意志
    public SpriteText Tenacity;
    // 体魄
    public SpriteText Strength;
    // 冰魄伤害
    public SpriteText IceHurt;
    // 火焰伤害
    public SpriteText FireHurt;
    // 风魄伤害
    public SpriteText WindHurt;
    // 土魄伤害
    public SpriteText SoilHurt;
    // 抵抗
    public SpriteText Resistance;
    // 冰魄抵抗
    public SpriteText IceResistance;
    // 火焰抵抗
    public SpriteText FireResistance;
    // 风魄抵抗
    public SpriteText WindResistance;
    // 土魄抵抗
    public SpriteText SoilResistance;
    // 技能熟练度
    public SpriteText SkillfulAt;

    /// <summary>
    /// Running totals of equipment bonuses, kept as fields but set back to zero at the start of
    /// every ViewUpdataActorAttribute call, so they hold only the sums from the latest
    /// recomputation. The …TroughNum fields add up values from the hashtable that
    /// SlyGameLogic.getGamileAttribute returns for each item. The other …Num fields add up fixed
    /// columns of DT_EqpmntInf. equipLevel ends up holding the level of the last item row that was
    /// read.
    /// </summary>
    int equipLevel = 0;
    float PowerTroughNum = 0;
    float BrainsTroughNum = 0;
    float CriticalTroughNum = 0;
    float AgileTroughNum = 0;
    float HitTroughNum = 0;
    float ArmorTroughNum = 0;
    float DodgeTroughNum = 0;
    float EnduranceTroughNum = 0;
    float PVPStrenghtTroughNum = 0;
    float PVPTenacityTroughNum = 0;
    float MinDamageNum = 0;
    float MaxDamageNum = 0;
    float SpeedNum = 0;
    float PowerNum = 0;
    float MethodInjuryNum = 0;
    float IntelligenceNum = 0;
    float CritNum = 0;
    float AgileNum = 0;
    float HitNum = 0;
    float ArmorNum = 0;
    float DodgeNum = 0;
    float EnduranceNum = 0;
    float ToughnessNum = 0;
    float LceInjuryNum = 0;
    float FireInjuryNum = 0;
    float WindLnjuryNum = 0;
    float ToLnjuryNum = 0;
    float ResistanceNum = 0;
    float LceResistanceNum = 0;
    float FireResistanceNum = 0;
    float WindResistanceNum = 0;
    float ToResistanceNum = 0;
    int ProficientInNum = 0;

    /// <summary>
    /// 资源栏
    /// </summary>
    #region 资源栏

    // 精力值
    public SpriteText _energy_Num;
    //食物值
    public SpriteText _food_Num;
    //金币值
    public SpriteText _gold_Num;
    //荣誉值
    public SpriteText _honor_Num;
    //魔法值
    public SpriteText _magic_Num;
    //银币值
    public SpriteText _silver_Num;
    //体力值
    public SpriteText _vigor_Num;
    //名称值
    public SpriteText _UserNameText;
    //装备界面名称值
    public SpriteText _NameForEquipPanel;
    //官职值
    public SpriteText _Govement_Name;
    #endregion
    /**
     *建筑名称
     */
    #region 建筑信息
    public SpriteText _AltarNum;
    /// <summary>
    /// ViewUpdataBuildLevel reads these building level labels back with byte.Parse, and the revenue
    /// refreshes feed _ExchequerNum.Text into a query and _ResidenceNum.Text into int.Parse. The
    /// text built from buildngColor plus the level must therefore still be accepted by those
    /// parsers.
    /// </summary>
    public SpriteText _ArenaNum;
    public SpriteText _ExchequerNum;
    public SpriteText _ResidenceNum;
    public SpriteText _ShopNum;
    public SpriteText _StoreNum;
    public SpriteText _TrialsNum;
    #endregion
    /**
     *常用界面
     */
    #region 贯通界面
    //国家
    public SimpleSprite _contrySprite;
    //官职等级
    public SpriteText _Govment_Level;
    //官职等级荣誉
    public SpriteText _Govment_lvHonor;
    //角色当前荣誉
    public SpriteText _Govment_CurHonor;
    //官职晋升
    public SpriteText _Govment_Up;
    //角色名称
    public SpriteText _User_Name;
    #endregion
    /**
     *征税界面
     */
    #region 征税信息
    //征税Normal说明
    public SpriteText _Revenue_Normal;
    //征税Force说明
    public SpriteText _Revenue_Force;
    //征税银币
    public SpriteText _Revenue_Normal_One;

    //征税CD;
    public SpriteText _Revenue_Cd;

    public SpriteText _Revenue_Text;
    #endregion
    /// <summary>
    /// _Revenue receives the normal and forced collection counts that the revenue refresh methods
    /// copy from c_gr_revenuesave, along with the per-level maximum read from DT_MnsnInf.
    /// </summary>
    public Revenue _Revenue;
    public SpriteText _Right_Text;
    /// <summary>
    /// _RevenueSave's delegateType decides which pair of navigation messages ends each revenue
    /// refresh.
    /// </summary>
    public RevenueSave _RevenueSave;
    public Repute _Repute;
    public SpriteText _OccText;
    public SpriteText _LevelText;
    /// <summary>
    /// Shows used bag slots over total capacity, as counted in ViewUpdata_WuPin.
    /// </summary>
    public SpriteText _Bag_Text_Num;
    public ItemSave _wupin_itemSave;
    public UpdateEquipAttribute _equipAttribute;

    #region 锻造装备
    
    /// <summary>
    /// EqLevelUpBtn and SellBtn are shown and enabled when the main mission line is 12 or more, and
    /// hidden and disabled below that; ViewUpdata_WuPin applies this on each refresh.
    /// </summary>
    public UIScrollList _EquipInfoList;
    public UIButton EqLevelUpBtn;
    public UIButton SellBtn;
    public ItemSave _zhuangbei_itemSave;

    
    #endregion

    #region 穿装备
    public ItemSave _equip_itemSave;

    public UIButton _WearEquip_Btn;
    #endregion
    #region 脱装备
    public UIButton _DoffEquip_Btn;
    #endregion
    #region 修炼
    /**
     *修炼界面UI样式
     */
    #region 修炼界面

    public UIProgressBar _TraHpBar;
    public UIProgressBar _TraMpBar;
    /// <summary>
    /// After the training panel refresh, _ArenaSave receives two navigation calls, first with its
    /// _DissMiss map and then with its _BringIn map.
    /// </summary>
    public ArenaSave _ArenaSave;
    /// <summary>
    /// Training panel labels. The current and max HP and MP labels are also the inputs of the HP
    /// and MP bar ratios, which ViewUpdata_XiuLian parses back as floats after filling them.
    /// </summary>
    public SpriteText _Training_User_Name;
    public SpriteText _Training_Curr_Hp;
    public SpriteText _Training_Max_Hp;
    public SpriteText _Training_Curr_Mp;
    public SpriteText _Training_Max_Mp;
    public SpriteText _Training_Cd_Timer;
    public SpriteText _Training_User_Level;
    public SpriteText _Training_Exp_Curr;
    public SpriteText _Training_Exp_CurrBG;
    public SpriteText _Training_Exp_Level;
    public SpriteText _Training_Exp_LevelBG;
    public SpriteText _Training_Exp_Center;
    public SpriteText _Training_Exp_CenterBG;
    /// <summary>
    /// The experience bar carries a ProBarUpdate component, which ViewUpdata_XiuLian fetches and
    /// feeds with the current experience, the level requirement and the arena gain.
    /// </summary>
    public UIProgressBar _Training_Hp_proBar;
    public UIProgressBar _Training_Mp_proBar;
    public UIProgressBar _Traiming_Exp_proBar;
    public SpriteText _Training_Left_Info;
    public SpriteText _Training_Right_Info;

    // 人物头像
    public SimpleSprite _TouXiangActorSprite;
    #endregion
    #endregion
    #region 体质
    /// <summary>
    /// The three talent branch sprites. ViewUpdata_TianFu sets one of them active and the other two
    /// inactive, depending on the stored talent id.
    /// </summary>
    public SetCollegeSprite _collegeOne;
    public SetCollegeSprite _collegeTwo;
    public SetCollegeSprite _collegeThree;
    /// <summary>
    /// 天赋ID
    /// </summary>
    public SpriteText _currTalentName;
    /// <summary>
    /// _college_skill backs the talent, skill and ZhuanShu refreshes: talent initialisation,
    /// building and updating the skill table, and both ZhuanShu views.
    /// </summary>
    public College _college_skill;
    #endregion
    #region 功能详情
    /*
     *任务看板
     */

    #region 任务看板
    public TaskInfo _task_info;
    /// <summary>
    /// _task_info and _dayJob have their item lists rebuilt by the ZhuXian and RiChang refresh
    /// pairs respectively.
    /// </summary>
    public DayJob _dayJob;

    #endregion
    #endregion
    #region 公告
    /*
     *系统公告 
     */
    #region  系统公告
    public MSG msg;
    /// <summary>
    /// msg.ViewUpdate receives these two labels and writes the announcement text and time into
    /// them.
    /// </summary>
    public SpriteText _SystemAnn_Info;
    public SpriteText _SystemAnn_Time;

    #endregion
    #endregion

    #region 礼盒
    /// <summary>
    /// _Gift and the panel components that follow are driven by one-line refresh pairs near the end
    /// of the class, which forward to the component's own update methods.
    /// </summary>
    public Gift _Gift;
    #endregion

    #region 食物价格
    public FoodPriceChange _foodPrice;
    #endregion
    #region 兑换场所
    public Convm _Convm;
    #endregion
    #region 提升三界重要建筑 (三界终极提升)
    /// <summary>
    /// Besides its refresh pairs and the look-user refreshes, _World provides the _Level_Info label
    /// that ViewUpdataBuildLevel rewrites when the residence is upgraded.
    /// </summary>
    public BuildingLevelUp _World;
    #endregion
    #region 提升五国重要建筑 (五国终极提升)
    /// <summary>
    /// After every call to ViewUpdataBuildLevel, _Area.UpdataLevelText runs with _Area's own
    /// BuildingType, whichever building was upgraded.
    /// </summary>
    public BuildingLevelUp _Area;
    #endregion
    #region 邮件
    public Email _Email;
    #endregion
    #region 建筑管理界面
    public BuildingCd _buildcd;
    #endregion
    #region 策略界面
    public Strategy _Strategy;
    #endregion
    #region 行动
    public Activity _Activity;
    #endregion
    #region 系统商店
    public SystemShop _systeShop;
    #endregion
    #region 无双
    public Geminla _Geminla;
    #endregion
    #region 最高榜
    public Charts _Charts; 
    #endregion
    #region 任务提示
    public TaskRemind _TaskRemind;

    #endregion
    #region 创角
    public CreateName _TalkCreateName;

    #endregion
    #region 气运
    public Fruition _Fruition;
    #endregion
    #region 精英
    public Glorys _Glorys;
    #endregion
    #region 查看他人属性
    public LookUserAttribute _LookUserAttribute;
    #endregion

    #region 战场

    public Zhengzhan _Zhengzhan;

    #endregion

    #region 贯通界面部分

    // 官职
    public SimpleSprite _TouXiangGovSptite;
    //官职等级
    public SpriteText _TouXiangLevel;
    //食物比例条
    public UIProgressBar _TouXiangFoodBar;
    //查看
    public UIProgressBar _LookResourceFoodBar;
    //魔法比例条
    public UIProgressBar _TouXiangMagicBar;
    //查看魔力比例条
    public UIProgressBar _LookReslurceMagicBar;
    #endregion
    //建筑物名称颜色
    public string buildngColor = string.Empty;

    //当前时间
    private DateTime pauseTime;

    // 当前使用的时间
    private DateTime resumeTime;

    /// <summary>
    /// Awake runs before any Start, so other scripts can reach this object through
    /// UpdataViewItem.instance from their own Start methods. A second instance in the scene would
    /// overwrite the reference.
    /// </summary>
    void Awake()
    {
        //将该实体的引用放置在一个静态变量中
        instance = this;
    }
    void Start()
    {
        // Unity calls Start before the first Update, so the state machine created here always
        // exists by the time Update calls SMUpdate.
        m_pStateMachine = new StateMachine<UpdataViewItem>(this);

        //设置状态机的拥有者和当前状态
        this.SetID(3001);

        // The global state is installed first and the Idle state becomes the current state. Both
        // are singleton objects obtained through their Instance methods.
        m_pStateMachine.SetGlobalStateState(UpdataViewItem_Global.Instance());

        m_pStateMachine.SetCurrentState(UpdataViewItem_Idle.Instance());

        //when we register a member we give it an ID. Now we can refer to the instance's 
        //entity ID without using a handle.
        EntityManager.Instance().RegisterEntity(this);

        // LoadGameData runs last, after the entity is registered, and fills the resource, rank and
        // building labels from the server snapshot.
        LoadGameData();
    }

    /// <summary>
    /// Recomputes every combat attribute. Base values come from the DT_LvlPrprtyDtl row for the
    /// player's level and occupation. Bonuses come from the equipped items in slots 0 to 6. Each
    /// result is stored into c_gr_attribute and written to its label when that label is set, with
    /// the colour prefix kept on most labels.
    /// </summary>
    public void ViewUpdataActorAttribute()
    {
        //Get User Level 
        int _actorLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        //Get Uer Occ
        int _actorOcc = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        SqliteTransaction _LevlProTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        // The level-and-occupation row provides the starting value of every attribute except
        // physical damage and total resistance, which are derived further down.
        SqliteDataReader _mLevlProDR = ClientSqllite.db.ExecuteQuery("select * from DT_LvlPrprtyDtl WHERE Level = " + _actorLevel + " AND OccupationId = '" + _actorOcc + "'");
        _LevlProTra.Commit();
        //Base Attribute
        float _Mpt = 0;
        float _PhysicalDamaget = 0;
        float _MaxDamaget = 0;
        float _MinDamaget = 0;
        float _Speelt = 0;
        float _Stenth = 0;
        float _MagicHurtt = 0;
        float _Brainst = 0;
        float _Criticalt = 0;
        // _baseCriticalt collects only the equipment part of critical, without the level base. It
        // is stored on its own as _baseCriticalEx, while Critical gets base plus equipment.
        float _baseCriticalt = 0;
        float _Agilet = 0;
        float _Targett = 0;
        float _Armort = 0;
        float _Dodgea = 0;
        float _Endurance = 0;
        float _Tenacity = 0;
        float _Strength = 0;
        float _IceHurt = 0;
        float _FireHurt = 0;
        float _WindHurt = 0;
        float _SoilHurt = 0;
        float _Resistance = 0;
        float _IceResistance = 0;
        float _FireResistance = 0;
        float _WindResistance = 0;
        float _SoilResistance = 0;
        float _SkillfulAt = 0;

        // When no row matches, every base value stays 0 and the attributes come from equipment
        // alone. When several rows match, the last row read wins.
        while (_mLevlProDR.Read())
        {

            // GetInt32 results widen to float. The table Mp becomes both current and maximum MP
            // further down, with no equipment bonus.
            _Mpt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Mp"));

			_MaxDamaget = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("MaxDamage"));
			_MinDamaget = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("MinDamage"));
			_Speelt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Speel"));
			_Stenth = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Stenth"));
			_MagicHurtt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("MagicHurt"));
			_Brainst = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Brains"));
			_Criticalt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Critical"));
			_Agilet = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Agile"));
			_Targett = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Target"));
			_Armort = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Armor"));
			_Dodgea = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Dodge"));
			_Endurance = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Endurance"));
			_Tenacity = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Tenacity"));
			_Strength = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("Strength"));
			_IceHurt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("IceHurt"));
			_FireHurt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("FireHurt"));
			_WindHurt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("WindHurt"));
			_SoilHurt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("SoilHurt"));
			_IceResistance = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("IceResistance"));
			_FireResistance = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("FireResistance"));
			_WindResistance = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("WindResistance"));
			_SoilResistance = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("SoilResistance"));
			_SkillfulAt = _mLevlProDR.GetInt32(_mLevlProDR.GetOrdinal("SkillfulAt"));
        }
        //Equip Plus
        equipLevel = 0;
        // These are fields that the loop below increases with +=. Without this reset, each
        // recomputation would add the equipment bonuses again on top of the previous totals.
        PowerTroughNum = 0;
        BrainsTroughNum = 0;
        CriticalTroughNum = 0;
        AgileTroughNum = 0;
        HitTroughNum = 0;
        ArmorTroughNum = 0;
        DodgeTroughNum = 0;
        EnduranceTroughNum = 0;
        PVPStrenghtTroughNum = 0;
        PVPTenacityTroughNum = 0;
        MinDamageNum = 0;
        MaxDamageNum = 0;
        SpeedNum = 0;
        PowerNum = 0;
        MethodInjuryNum = 0;
        IntelligenceNum = 0;
        CritNum = 0;
        AgileNum = 0;
        HitNum = 0;
        ArmorNum = 0;
        DodgeNum = 0;
        EnduranceNum = 0;
        ToughnessNum = 0;
        ProficientInNum = 0;

        LceInjuryNum = 0;
        FireInjuryNum = 0;
        WindLnjuryNum = 0;
        ToLnjuryNum = 0;
        ResistanceNum = 0;
        LceResistanceNum = 0;
        FireResistanceNum = 0;
        WindResistanceNum = 0;
        ToResistanceNum = 0;

        // The first seven entries of c_gr_iteminf are treated as the equipped items. A slot whose
        // item id is 0 or whose durability is 0 adds nothing, so a broken item stops counting
        // until its durability is above 0.
        for (int i = 0; i < 7; i++)
        {
            CMD_GR_ItemInf _tItemData = GameDatas.tServerUserData.c_gr_iteminf[i];
            if (_tItemData.dwItemId != 0)
            {
                if (_tItemData.wDurability > 0)
                {
                    SqliteTransaction _ItemTra = ClientSqllite.db.SqlConnection().BeginTransaction();
                    // The item's static stats come from DT_EqpmntInf by item id. The type and
                    // level read here decide which extra bonuses getGamileAttribute returns.
                    string _queryString = "SELECT * FROM DT_EqpmntInf WHERE ID = '" + _tItemData.dwItemId + "'";
                    SqliteDataReader _itemDR = ClientSqllite.db.ExecuteQuery(_queryString);
                    _ItemTra.Commit();

                    while (_itemDR.Read())
                    {
                        // equipLevel is overwritten for each row and, together with the item type
                        // and the item record, passed to getGamileAttribute.
                        equipLevel = _itemDR.GetInt32(_itemDR.GetOrdinal("Level"));
                        int _itemType = _itemDR.GetInt32(_itemDR.GetOrdinal("Type"));

                        // The returned hashtable must hold all ten keys read below, each a boxed
                        // float. A missing key gives null, and unboxing it throws
                        // NullReferenceException. A boxed int or double throws
                        // InvalidCastException, because an unboxing cast must match the exact
                        // stored type.
                        Hashtable _EquipSkillfulTable = SlyGameLogic.getGamileAttribute(_itemType, equipLevel, _tItemData);

                        PowerTroughNum += (float)_EquipSkillfulTable["power"];
                        BrainsTroughNum += (float)_EquipSkillfulTable["brains"];
                        CriticalTroughNum += (float)_EquipSkillfulTable["critical"];
                        AgileTroughNum += (float)_EquipSkillfulTable["agile"];
                        HitTroughNum += (float)_EquipSkillfulTable["hit"];
                        ArmorTroughNum += (float)_EquipSkillfulTable["armor"];
                        DodgeTroughNum += (float)_EquipSkillfulTable["dodge"];
                        EnduranceTroughNum += (float)_EquipSkillfulTable["endurance"];
                        PVPStrenghtTroughNum += (float)_EquipSkillfulTable["pvpstrenght"];
                        PVPTenacityTroughNum += (float)_EquipSkillfulTable["pvptenacity"];


                        // Minimum and maximum damage are summed over every counted item, while
                        // speed is added only from items whose Type is 0.
                        MinDamageNum += _itemDR.GetInt32(_itemDR.GetOrdinal("MinDamage"));
                        MaxDamageNum += _itemDR.GetInt32(_itemDR.GetOrdinal("MaxDamage"));

                        if (_itemType == 0)
                            SpeedNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Speed"));

                        PowerNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Power"));
                        MethodInjuryNum += _itemDR.GetInt32(_itemDR.GetOrdinal("MethodInjury"));
                        IntelligenceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Intelligence"));
                        CritNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Crit"));
                        AgileNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Agile"));
                        HitNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Hit"));
                        ArmorNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Armor"));
                        DodgeNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Dodge"));
                        EnduranceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Endurance"));
                        ToughnessNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Toughness"));
                        LceInjuryNum += _itemDR.GetInt32(_itemDR.GetOrdinal("LceInjury"));
                        FireInjuryNum += _itemDR.GetInt32(_itemDR.GetOrdinal("FireInjury"));
                        WindLnjuryNum += _itemDR.GetInt32(_itemDR.GetOrdinal("WindLnjury"));
                        ToLnjuryNum += _itemDR.GetInt32(_itemDR.GetOrdinal("ToLnjury"));
                        ResistanceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("Resistance"));
                        LceResistanceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("LceResistance"));
                        FireResistanceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("FireResistance"));
                        WindResistanceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("WindResistance"));
                        ToResistanceNum += _itemDR.GetInt32(_itemDR.GetOrdinal("ToResistance"));
                        ProficientInNum += _itemDR.GetInt32(_itemDR.GetOrdinal("ProficientIn"));
                    }
                }
            }
        }


        // Each final value is base plus equipment. For example, strength base 30 with a hashtable
        // power of 4 and an item Power of 6 gives 40. Strength, intelligence, critical, agility,
        // hit, armor, dodge, endurance and tenacity take both equipment sources; damage, speed,
        // magic and elemental values take only item columns.
        _MaxDamaget = _MaxDamaget + MaxDamageNum;                        // 最大攻击力加成
        _MinDamaget = _MinDamaget + MinDamageNum;                        // 最小攻击力加成
        _Speelt = _Speelt + SpeedNum;                                    // 速度加成
        _Stenth = _Stenth + PowerTroughNum + PowerNum;                         // 力量
        _Brainst = _Brainst + BrainsTroughNum + IntelligenceNum;               // 智力加成
        _baseCriticalt = CriticalTroughNum + CritNum;                          // 会心一击
        _Criticalt = _Criticalt + CriticalTroughNum + CritNum;                 // 会心
        _Agilet = _Agilet + AgileTroughNum + AgileNum;                         // 敏捷
        _Targett = _Targett + HitTroughNum + HitNum;                           // 命中
        _Armort = _Armort + ArmorTroughNum + ArmorNum;                         // 防御
        _Dodgea = _Dodgea + DodgeTroughNum + DodgeNum;                         // 躲闪
        _Endurance = _Endurance + EnduranceTroughNum + EnduranceNum;           // 体力
        _Tenacity = _Tenacity + PVPTenacityTroughNum + ToughnessNum;           // 意志
        _Strength = _Strength + PVPStrenghtTroughNum;                          // 体魄
        _MagicHurtt = _MagicHurtt + MethodInjuryNum;                           // 魔法伤害
        _IceHurt = _IceHurt + LceInjuryNum;                           // 冰魄
        _FireHurt = _FireHurt + FireInjuryNum;                        // 火焰
        _WindHurt = _WindHurt + WindLnjuryNum;                        // 风魄
        _SoilHurt = _SoilHurt + ToLnjuryNum;                          // 土魄
        _IceResistance = _IceResistance + LceResistanceNum;           // 冰魄抵抗
        _FireResistance = _FireResistance + FireResistanceNum;        // 火焰抵抗
        _WindResistance = _WindResistance + WindResistanceNum;        // 风魄抵抗
        _SoilResistance = _SoilResistance + ToResistanceNum;          // 土魄抵抗
        _SkillfulAt = _SkillfulAt + ProficientInNum;

        // Total resistance is the sum of the four elemental resistances, each already including
        // equipment, plus the generic Resistance column of the items. For example, 10+20+5+5 plus
        // 4 gives 44.
        _Resistance = _IceResistance + _FireResistance + _WindResistance + _SoilResistance + ResistanceNum;   // 总抵抗

        // Physical damage comes from final strength alone: strength 10 gives (150-10)/20 = 7, and
        // strength 0 gives -0.5. The value is added into both combined damage figures below.
        _PhysicalDamaget = (((_Stenth * 15f) - 10) / 20f);						 // 物理攻击	= （力量 * 15 – 10）/ 20

        // Current HP is not a table value: it is dwFoods capped at dwMaxHp. For example, foods 150
        // with max HP 100 gives HP 100, and foods 60 gives 60. The food above max HP is what the
        // food resource label shows.
        int _long = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        int _maxHp = (int)GameDatas.tServerUserData.c_gr_l.dwMaxHp;
        if (_long > _maxHp)
        {
            GameDatas.tServerUserData.c_gr_attribute.Hp = _maxHp;
        }
        else
        {
            GameDatas.tServerUserData.c_gr_attribute.Hp = _long;
        }
        GameDatas.tServerUserData.c_gr_attribute.HpMax = _maxHp;
        if (Hp != null)
            Hp.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Hp + "/" + GameDatas.tServerUserData.c_gr_attribute.HpMax;

        GameDatas.tServerUserData.c_gr_attribute.Mp = _Mpt;
        GameDatas.tServerUserData.c_gr_attribute.MpMax = _Mpt;
        if (Mp != null)
            Mp.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Mp + "/" + GameDatas.tServerUserData.c_gr_attribute.MpMax;

        GameDatas.tServerUserData.c_gr_attribute.PhysicalDamage = _PhysicalDamaget;
        // Combined damage is raw damage × speed × (1 + 1/(speed+1)) + physical damage, using float
        // division because _Speelt is a float. With max damage 20, speed 1 and strength 10, this
        // is 20×1×1.5 + 7 = 37. With speed 0, only the physical part remains.
        GameDatas.tServerUserData.c_gr_attribute.MaxDamage = (_MaxDamaget * _Speelt * (1 + (1 / (_Speelt + 1)))) + _PhysicalDamaget;
        GameDatas.tServerUserData.c_gr_attribute.MinDamage = (_MinDamaget * _Speelt * (1 + (1 / (_Speelt + 1)))) + _PhysicalDamaget;
        // For occupations 3, 4 and 5, both the combined damage and the raw damage totals are
        // forced to 0, so the label shows 0-0 and the stored values are 0.
        if (_actorOcc == 3 || _actorOcc == 4 || _actorOcc == 5)
        {
            GameDatas.tServerUserData.c_gr_attribute.MaxDamage = 0;
            GameDatas.tServerUserData.c_gr_attribute.MinDamage = 0;
            _MaxDamaget = 0;
            _MinDamaget = 0;
        }
        // The label shows combined minimum-maximum damage truncated to int. The next two stores
        // then overwrite MaxDamage and MinDamage with the raw base-plus-equipment sums, so after
        // this method c_gr_attribute holds the raw values, not the combined ones shown here.
        if (PhysicalDamage != null)
            PhysicalDamage.Text = "[#d26702]" + (int)GameDatas.tServerUserData.c_gr_attribute.MinDamage + "-" + (int)GameDatas.tServerUserData.c_gr_attribute.MaxDamage;

        GameDatas.tServerUserData.c_gr_attribute.MaxDamage = _MaxDamaget;
        if (MaxDamage != null)
            MaxDamage.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.MaxDamage + "";

        GameDatas.tServerUserData.c_gr_attribute.MinDamage = _MinDamaget;
        if (MinDamage != null)
            MinDamage.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.MinDamage + "";

        GameDatas.tServerUserData.c_gr_attribute.Speel = _Speelt;
        if (Speel != null)
            Speel.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Speel + "";

        GameDatas.tServerUserData.c_gr_attribute.Stenth = _Stenth;
        if (Stenth != null)
            Stenth.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Stenth + "";

        // Magic damage is equipment magic plus (intelligence×18 − 10)/20. For example,
        // intelligence 10 and equipment 0 give 8.5, which the label shows truncated as 8.
        GameDatas.tServerUserData.c_gr_attribute.MagicHurt = _MagicHurtt + (((_Brainst * 18f) - 10) / 20f);
        if (MagicHurt != null)
            MagicHurt.Text = "[#d26702]" + (int)GameDatas.tServerUserData.c_gr_attribute.MagicHurt + "";

        GameDatas.tServerUserData.c_gr_attribute.Brains = _Brainst;
        if (Brains != null)
            Brains.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Brains + "";

        GameDatas.tServerUserData.c_gr_attribute._baseCriticalEx = _baseCriticalt;
        GameDatas.tServerUserData.c_gr_attribute.Critical = _Criticalt;
        // Critical is stored raw but shown as a percentage: raw × 0.03 − 0.01, to two decimals.
        // For example, 100 displays as 2.99%.
        if (Critical != null)
            Critical.Text = "[#d26702]" + (GameDatas.tServerUserData.c_gr_attribute.Critical * 0.03f - 0.01f).ToString("0.00") + "%";
        GameDatas.tServerUserData.c_gr_attribute.Agile = _Agilet;
        if (Agile != null)
            Agile.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Agile + "";

        GameDatas.tServerUserData.c_gr_attribute.Target = _Targett;
        if (Target != null)
            Target.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Target + "";

        GameDatas.tServerUserData.c_gr_attribute.Armor = _Armort;
        if (Armor != null)
            Armor.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Armor + "";

        GameDatas.tServerUserData.c_gr_attribute.Dodge = _Dodgea;
        // Dodge is stored raw and shown as raw × 0.02 percent: 50 displays as 1.00%.
        if (Dodge != null)
            Dodge.Text = "[#d26702]" + (GameDatas.tServerUserData.c_gr_attribute.Dodge * 0.02f).ToString("0.00") + "%";
        GameDatas.tServerUserData.c_gr_attribute.Endurance = _Endurance;
        if (Endurance != null)
            Endurance.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Endurance + "";

        GameDatas.tServerUserData.c_gr_attribute.Tenacity = _Tenacity;
        if (Tenacity != null)
            Tenacity.Text = "[#d26702]" + (_Tenacity / (_Tenacity + 600f) * 100f).ToString("0.00") + "%";
        GameDatas.tServerUserData.c_gr_attribute.Strength = _Strength;
        if (Strength != null)
            Strength.Text = "[#d26702]" + (_Strength / (_Strength + 600f) * 100f).ToString("0.00") + "%";

        GameDatas.tServerUserData.c_gr_attribute.IceHurt = _IceHurt;
        if (IceHurt != null)
            IceHurt.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.IceHurt + "";

        GameDatas.tServerUserData.c_gr_attribute.FireHurt = _FireHurt;
        if (FireHurt != null)
            FireHurt.Text = GameDatas.tServerUserData.c_gr_attribute.FireHurt + "";

        GameDatas.tServerUserData.c_gr_attribute.WindHurt = _WindHurt;
        if (WindHurt != null)
            WindHurt.Text = GameDatas.tServerUserData.c_gr_attribute.WindHurt + "";

        GameDatas.tServerUserData.c_gr_attribute.SoilHurt = _SoilHurt;
        if (SoilHurt != null)
            SoilHurt.Text = GameDatas.tServerUserData.c_gr_attribute.SoilHurt + "";
        GameDatas.tServerUserData.c_gr_attribute.Resistance = _Resistance;
        if (Resistance != null)
            Resistance.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.Resistance + "";

        GameDatas.tServerUserData.c_gr_attribute.IceResistance = _IceResistance;
        if (IceResistance != null)
            IceResistance.Text = GameDatas.tServerUserData.c_gr_attribute.IceResistance + "";

        GameDatas.tServerUserData.c_gr_attribute.FireResistance = _FireResistance;
        if (FireResistance != null)
            FireResistance.Text = GameDatas.tServerUserData.c_gr_attribute.FireResistance + "";

        GameDatas.tServerUserData.c_gr_attribute.WindResistance = _WindResistance;
        if (WindResistance != null)
            WindResistance.Text = GameDatas.tServerUserData.c_gr_attribute.WindResistance + "";

        GameDatas.tServerUserData.c_gr_attribute.SoilResistance = _SoilResistance;
        if (SoilResistance != null)
            SoilResistance.Text = GameDatas.tServerUserData.c_gr_attribute.SoilResistance + "";

        GameDatas.tServerUserData.c_gr_attribute.SkillfulAt = _SkillfulAt;
        if (SkillfulAt != null)
            SkillfulAt.Text = "[#d26702]" + GameDatas.tServerUserData.c_gr_attribute.SkillfulAt + "";
    }

    /// <summary>
    /// Drives the state machine once per frame.
    /// </summary>
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }



    /// <summary>
    /// Exposes the state machine so other code can query it or change its state.
    /// </summary>
    public StateMachine<UpdataViewItem> GetFSM()
    {
        return m_pStateMachine;
    }

    /// <summary>
    /// Forwards the telegram to the state machine and returns its answer about whether the message
    /// was handled.
    /// </summary>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
    /// <summary>
    /// 国家信息
    /// </summary>
    public void ViewUpdateUserContry()
    {
        // Sets the country emblem from the player's city side. The first three sides hide the
        // emblem. The remaining sides fall into three groups, each showing a different texture
        // loaded from Resources on every call. The no-country case leaves the sprite exactly as it
        // was.
        int _contryNum = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
        switch (_contryNum)
        {
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_WEI:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_SHU:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_WU:
                _contrySprite.Hide(true);
                break;
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_JIN:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_QI:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_CHU:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_YAN:
                _contrySprite.Hide(false);
                _contrySprite.renderer.material.mainTexture = Resources.Load("Contty/1") as Texture2D;
                break;
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_HAN:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_ZHAO:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_WEI1:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_QIN:
                _contrySprite.Hide(false);
                _contrySprite.renderer.material.mainTexture = Resources.Load("Contty/2") as Texture2D;
                break;
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_KUNLUN:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_TAYAN:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_RULAI:
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_USW:
                _contrySprite.Hide(false);
                _contrySprite.renderer.material.mainTexture = Resources.Load("Contty/3") as Texture2D;
                break;
            case (int)GameDefine.USER_CITY_SIDE.CITY_SIDE_NOCONTTY:
                break;
        }
    }
    /// <summary>
    /// 更新用户
    /// </summary>
    /// <param name="_type">_type 更新的类型</param>
    /// <param name="_op">_op 操作类型</param>
    /// <param name="_num">_num 数值</param>
    public void ViewUpdataUser(int _type, int _op, int _num)
    {
        // Applies a resource change and writes the result to both label and snapshot. The current
        // value is read per type: from the label text for most types, from the snapshot for food
        // and rank level. ADD adds it to _num, and MINUS subtracts _num from it with a floor. Any
        // other op leaves _num as passed, which sets the value outright. For example, gold label
        // 500 with MINUS 700 becomes 0. Exceptions are only logged, leaving that type unchanged.
        int _value = 0;
        switch (_type)
        {
            case (int)UPDATAVIEWTYPE.energy:
                try
                {
                    // The current energy is parsed from the label, so the label must hold plain
                    // digits. Otherwise int.Parse throws and the catch below skips the update.
                    _value = int.Parse(_energy_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            // MINUS floors at 0 for energy, gold, honor, silver, vigor, rank level
                            // and experience. Food and magic floor at 1 instead.
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    _energy_Num.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_l.dwEnergyPoints = (uint)_num;
                    Debug.LogWarning("更新能量 " + _value);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.food:
                try
                {
                    // Food reads the snapshot, not the label, because the label shows only the
                    // surplus above max HP, not the full amount.
                    _value = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 1;
                            }
                            break;
                    }
                    GameDatas.tServerUserData.c_gr_l.dwFoods = (uint)_num;
                    // The label gets the food above max HP. Foods 250 with max HP 200 shows 50.
                    // Foods 150 makes the uint subtraction wrap, and the unchecked cast turns it
                    // back into -50, which is then shown as 1.
                    int tempValue = (int)(GameDatas.tServerUserData.c_gr_l.dwFoods - GameDatas.tServerUserData.c_gr_l.dwMaxHp);
                    Debug.LogWarning("更新食物 " + tempValue);
                    if (tempValue <= 0)
                    {
                        tempValue = 1;
                    }
                    _food_Num.Text = tempValue.ToString();
                    // UpdateFood recomputes both food bars from the new dwFoods and the market's
                    // storage limit.
                    UpdateFood();
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }

                break;
            case (int)UPDATAVIEWTYPE.gold:
                try
                {
                    _value = int.Parse(_gold_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    _gold_Num.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_l.dwGolds = (uint)_num;
                    Debug.LogWarning("更新金币 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.honor:
                try
                {
                    _value = int.Parse(_honor_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    _honor_Num.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_l.dwGloryPoints = (uint)_num;
                    Debug.LogWarning("更新荣誉 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.magic:
                try
                {


                    _value = int.Parse(_magic_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 1;
                            }
                            break;
                    }
                    // The new magic total goes to the label and to dwMagicPoints, and UpateMagic
                    // then redraws both magic bars from the snapshot value.
                    _magic_Num.Text = _num.ToString();

                    int level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
                    int occ = GameDatas.tServerUserData.c_gr_l.cbOccupation;
                    string queryString = "SELECT Mp FROM DT_LvlPrprtyDtl WHERE Level ='" + level + "' AND OccupationId='" + occ + "'";
                    SqliteDataReader myReader = ClientSqllite.db.ExecuteQuery(queryString);
                    int amountLimit = 0;
                    while (myReader.Read())
                    {
                        amountLimit = myReader.GetInt32(myReader.GetOrdinal("Mp"));
                    }
                    if (_value >= amountLimit)
                    {
                        _value = amountLimit;
                    }
                    GameDatas.tServerUserData.c_gr_l.dwMagicPoints = (uint)_num;
                    UpateMagic();
                    Debug.LogWarning("更新魔法 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.silver:
                try
                {

                    _value = int.Parse(_silver_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    _silver_Num.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_l.dwSilvers = (uint)_num;
                    Debug.LogWarning("更新银币 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.vigor:
                try
                {
                    _value = int.Parse(_vigor_Num.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                        // SET and any unlisted op leave _num untouched, so the passed value is
                        // stored directly.
                        case (int)UPDATEOP.SET:
                            break;
                        default:
                            break;
                    }
                    if (_value >= 50)
                    {
                        _value = 50;
                    }
                    _vigor_Num.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_l.dwStaminaPoints = (uint)_num;
                    Debug.LogWarning("更新精力 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.govlevel:
                try
                {
                    // The rank level base comes from c_gr_govmentsave. The result is stored as a
                    // byte, so in the default unchecked context a total of 256 would wrap to 0.
                    _value = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel = (byte)_num;
                    // UpateTouXiangGovment must run after the new level is stored, because it
                    // reads cbGovLevel to pick the name colour and rank icon.
                    UpateTouXiangGovment();
                    SqliteTransaction _guanzhiNameTra = ClientSqllite.db.SqlConnection().BeginTransaction();
                    // SelectWhere takes the columns to read, the column to filter, the operator
                    // and the value. Here it reads the DT_GvrnmntInf row whose Level equals the
                    // new rank level.
                    SqliteDataReader _GuanzhiNameDR = ClientSqllite.db.SelectWhere("DT_GvrnmntInf", new string[]{ "Level", "Name", "Glory", "ImmediatelySivers" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _num + "" });
                    _guanzhiNameTra.Commit();
                    string _name = string.Empty;
                    while (_GuanzhiNameDR.Read())
                    {
                        _name = _GuanzhiNameDR.GetString(_GuanzhiNameDR.GetOrdinal("Name"));
                    }
                    _Govement_Name.Text = "[#00ff33]" + _name;
                    _Govment_Level.Text = "[#ffff00]Lv " + _num + "(" + _name + ")";

                    int _guanzhiLevel = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
                    string _guanzhiColor = string.Empty;
                    // The rank level picks a name colour prefix in bands of five: 0–4, 5–9, 10–14,
                    // 15–19, and 20 on its own. Levels above 20 get no prefix.
                    switch (_guanzhiLevel)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            _guanzhiColor = "[#FFFFF]";
                            break;
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            _guanzhiColor = "[#33FF00]";
                            break;
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            _guanzhiColor = "[#0033FF]";
                            break;
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                            _guanzhiColor = "[#FF00FF]";
                            break;
                        case 20:
                            _guanzhiColor = "[#FF3300]";
                            break;
                        default:
                            break;
                    }
                    // The stored name bytes are decoded as UTF-16 with Encoding.Unicode and passed
                    // through GameTools.CstringZero before being prefixed with the colour.
                    string _uName = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));


                    _UserNameText.Text = _guanzhiColor + _uName;
                    _NameForEquipPanel.Text = _guanzhiColor + _uName;
                    Debug.LogWarning("更新官职 " + _num);

                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            case (int)UPDATAVIEWTYPE.exp:
                try
                {
                    // Experience is parsed from _Training_Exp_Curr and stored in
                    // c_gr_arenasave.dwExps. The background copy _Training_Exp_CurrBG is not
                    // rewritten here.
                    _value = int.Parse(_Training_Exp_Curr.Text);
                    switch (_op)
                    {
                        case (int)UPDATEOP.ADD:
                            _num += _value;
                            break;
                        case (int)UPDATEOP.MINUS:
                            _num = _value - _num;
                            if (_num <= 0)
                            {
                                _num = 0;
                            }
                            break;
                    }
                    _Training_Exp_Curr.Text = _num.ToString();
                    GameDatas.tServerUserData.c_gr_arenasave.dwExps = (uint)_num;
                    Debug.LogWarning("更新经验 " + _num);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.Message);
                }
                break;
            // This case ignores _op and _num. It only recolours the two name labels from the
            // stored rank level, using the same five bands.
            case (int)UPDATAVIEWTYPE.guanzhi:
                int _guanzhiLevel1 = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
                string _guanzhiColor1 = string.Empty;
                switch (_guanzhiLevel1)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        _guanzhiColor1 = "[#FFFFF]";
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        _guanzhiColor1 = "[#33FF00]";
                        break;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        _guanzhiColor1 = "[#0033FF]";
                        break;
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                        _guanzhiColor1 = "[#FF00FF]";
                        break;
                    case 20:
                        _guanzhiColor1 = "[#FF3300]";
                        break;
                    default:
                        break;
                }
                string _uName1 = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));


                _UserNameText.Text = _guanzhiColor1 + _uName1;
                _NameForEquipPanel.Text = _guanzhiColor1 + _uName1;
                _NameForEquipPanel.Text = _guanzhiColor1 + _uName1;
                break;
            // At rank level 0 the fixed no-rank text is shown without a query. Otherwise the name
            // comes from the DT_GvrnmntInf row for the current level.
            case (int)UPDATAVIEWTYPE.GuanZhiGOVNAME:
                if (GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0)
                {
                    _Govement_Name.Text = "[#00ff33]无官职";
                }
                else
                {
                    SqliteTransaction _guanzhiNameTra1 = ClientSqllite.db.SqlConnection().BeginTransaction();
                    SqliteDataReader _GuanzhiNameDR1 = ClientSqllite.db.SelectWhere("DT_GvrnmntInf", new string[]{ "Level", "Name", "Glory", "ImmediatelySivers" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel + "" });
                    _guanzhiNameTra1.Commit();
                    string _name1 = string.Empty;
                    while (_GuanzhiNameDR1.Read())
                    {
                        _name1 = _GuanzhiNameDR1.GetString(_GuanzhiNameDR1.GetOrdinal("Name"));
                    }
                    _Govement_Name.Text = "[#00ff33]" + _name1;
                }
                break;
        }
    }
    /// <summary>
    /// 升级播放音效
    /// </summary>
    public void UpdataPlayAudio(MUSIC _music)
    {
        // Maps the sound enum to the matching CityAudioMgr call. A value not listed plays nothing.
        switch (_music)
        {
            case MUSIC.NORMAL_BUTTON:
                CityAudioMgr.instance.OpenNormalButton();
                break;
            case MUSIC.GET_TASK_RESULT:
                CityAudioMgr.instance.OpenGetTaskResult();
                break;
            case MUSIC.GOLD_AND_EQUIP:
                CityAudioMgr.instance.OpenGoldAndEquip();
                break;
            case MUSIC.USER_LEVEL_UP:
                CityAudioMgr.instance.OpenUserLevelUp();
                break;
            case MUSIC.ENTER_WORLD:
                CityAudioMgr.instance.OpenWorld();
                break;
        }
    }
    /// <summary>
    /// 升级建筑物
    /// </summary>
    /// <param name="_type">更新的类型</param>
    public void ViewUpdataBuildLevel(int _type)
    {
        // Upgrades one building by one level. The current level is parsed from its label, the
        // label and snapshot are set to level+1, and the Silvers cost for the new level is read
        // from that building's table and charged through ViewUpdataUser MINUS, floored at 0. There
        // is no catch, so a parse failure propagates to the caller. At level 255 the label shows
        // 256 while the byte cast stores 0.
        byte _value = 0;
        SqliteDataReader myReader = null;
        switch (_type)
        {
            //官邸
            case (int)BuildingLevelUp.BUILDINGTYPE.RESIDENCE:
                Debug.LogWarning("_ResidenceNum.Text " + _ResidenceNum.Text);
                _value = byte.Parse(_ResidenceNum.Text);
                _ResidenceNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel = (byte)(_value + 1);
                SqliteTransaction _ResidenceTra = ClientSqllite.db.SqlConnection().BeginTransaction();
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_MnsnInf  WHERE Level ='" + (_value + 1) + "'");
                _ResidenceTra.Commit();
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    // _bLevel is the new level, read back from the snapshot. Reaching level 20
                    // dispatches Msg_PlayAnimForWorld.
                    int _bLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
                    if (_bLevel == 20)
                    {
                        MessageDispatcher.Instance().DispatchMessage(1e-08f, -1, (int)MESSAGE_TYPE.Msg_PlayAnimForWorld, 1, this, null, null);
                    }
                    // Reaching level 14 puts a notice about the next level into _World._Level_Info
                    // and animates it. Any other level restores scale 1 and the default
                    // description, undoing a previous animation.
                    if (_bLevel == 14)
                    {
                        _World._Level_Info.Text = "[#ff0000]升级15级关闭新手资源保护,开启粮市与祭坛,来转换粮草与魔法";
                        GameTools.DoAnimation(_World._Level_Info.gameObject, 1f, 0f);
                    }
                    else
                    {
                        _World._Level_Info.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        _World._Level_Info.Text = "英雄的重要建筑,是提升英雄能力和发展资源经济的基础.";
                    }

                    // The success dialogue reports the new level and the silver actually looked
                    // up. It runs once per matching cost row, so with no row nothing is charged
                    // and no dialogue appears.
                    dialogue(100, "升级官邸成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币!");
                }
                break;
            //市场
            case (int)BuildingLevelUp.BUILDINGTYPE.MARKET:
                _value = byte.Parse(_ShopNum.Text);
                _ShopNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel = (byte)(_value + 1);
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_MarketInf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级市场成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                break;
            //国库
            case (int)BuildingLevelUp.BUILDINGTYPE.TREASURY:
                _value = byte.Parse(_ExchequerNum.Text);
                _ExchequerNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel = (byte)(_value + 1);
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_TrsyInf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级国库成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                break;
            //祭坛
            case (int)BuildingLevelUp.BUILDINGTYPE.ALTAR:
                _value = byte.Parse(_AltarNum.Text);
                _AltarNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel = (byte)(_value + 1);
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_Altinf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级祭坛成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                break;
            //商店
            case (int)BuildingLevelUp.BUILDINGTYPE.SHOP:
                _value = byte.Parse(_StoreNum.Text);
                _StoreNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel = (byte)(_value + 1);

                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_StrInf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级商店成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                break;
            //竞技场
            case (int)BuildingLevelUp.BUILDINGTYPE.ARENA:
                _value = byte.Parse(_ArenaNum.Text);
                _ArenaNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel = (byte)(_value + 1);
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_ArnInf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级竞技场成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                break;
            //试炼谷
            case (int)BuildingLevelUp.BUILDINGTYPE.COLLEGE:
                _value = byte.Parse(_TrialsNum.Text);
                _TrialsNum.Text = buildngColor + (_value + 1).ToString();
                GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel = (byte)(_value + 1);
                myReader = ClientSqllite.db.ExecuteQuery("SELECT Silvers FROM DT_CllgInf  WHERE Level ='" + (_value + 1) + "'");
                while (myReader.Read())
                {
                    int _silver = myReader.GetInt32(myReader.GetOrdinal("Silvers"));
                    ViewUpdataUser((int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, _silver);
                    dialogue(100, "升级试炼谷成功,当前等级" + (_value + 1) + ",消耗" + _silver + "银币");
                }
                // Only the college upgrade also dispatches Msg_ViewUpdateTxg, with no delay, after
                // the silver is charged.
                MessageDispatcher.Instance().DispatchMessage(0.0f, -1, (int)MESSAGE_TYPE.Msg_ViewUpdateTxg, 999, null, null, null);
                break;
        }
        // This runs after every type, including an unmatched one, and refreshes the level text of
        // _Area's own building type.
        _Area.UpdataLevelText(_Area.BuildingType);
    }

    /// <summary>
    /// 更新官职
    /// </summary>
    public void ViewUpdata_GuanZhi()
    {
        // Fills the rank panel from the DT_GvrnmntInf row for the stored rank level: name, the
        // honor needed (Glory) and the ImmediatelySivers value, plus the player's current honor
        // and name. It then sizes the rank icon to its texture and assigns it.
        int _guanzhi = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
        string _gzName = string.Empty;
        SqliteTransaction _guanzhiTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader _GuanzhiDR = ClientSqllite.db.SelectWhere("DT_GvrnmntInf", new string[]{ "Level", "Glory", "ImmediatelySivers", "Name" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _guanzhi + "" });
        _guanzhiTra.Commit();
        int _lvHonor = 0;
        int _Up = 0;
        while (_GuanzhiDR.Read())
        {
            _gzName = _GuanzhiDR.GetString(_GuanzhiDR.GetOrdinal("Name"));
            _lvHonor = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("Glory"));
            _Up = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("ImmediatelySivers"));
        }
        //官职等级
        _Govment_Level.Text = "[#ffff00]Lv " + _guanzhi + "(" + _gzName + ")";

        Debug.Log("荣誉 " + _lvHonor);
        //官职等级荣誉
        _Govment_lvHonor.Text = "[#ffff00]" + _lvHonor;

        Debug.Log("当前荣誉" + GameDatas.tServerUserData.c_gr_l.dwGloryPoints);
        //角色当前拥有荣誉
        _Govment_CurHonor.Text = "[#ffff00]" + GameDatas.tServerUserData.c_gr_l.dwGloryPoints;

        _Govment_Up.Text = "[#ffff00]" + _Up;
        _User_Name.Text = "[#ffff00]" + GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));
        int t = 32;
        // The icon path is the base folder plus (32 + rank level); for example, level 3 loads
        // "_View_TouXiang/GuanZhi/35". The width and height reads need that texture to exist.
        Texture2D _Sprite = Resources.Load("_View_TouXiang/GuanZhi/" + (t + _guanzhi)) as Texture2D;

        float _Width = _Sprite.width;
        float _Height = _Sprite.height;
        _TouXiangGovSptite.Setup(_Width, _Height, Vector2.zero, new Vector2(_Width, _Height));

        _TouXiangGovSptite.SetTexture(_Sprite);

    }

    /// <summary>
    /// Same steps as ViewUpdata_GuanZhi, with a different log line.
    /// </summary>
    public void ViewUpdata_GuanZhiSave()
    {
        int _guanzhi = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
        string _gzName = string.Empty;
        SqliteTransaction _guanzhiTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader _GuanzhiDR = ClientSqllite.db.SelectWhere("DT_GvrnmntInf", new string[]{ "Level", "Glory", "ImmediatelySivers", "Name" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _guanzhi + "" });
        _guanzhiTra.Commit();
        int _lvHonor = 0;
        int _Up = 0;
        while (_GuanzhiDR.Read())
        {
            _gzName = _GuanzhiDR.GetString(_GuanzhiDR.GetOrdinal("Name"));
            _lvHonor = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("Glory"));
            _Up = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("ImmediatelySivers"));
        }
        //官职等级
        _Govment_Level.Text = "[#ffff00]Lv " + _guanzhi + "(" + _gzName + ")";

        Debug.Log("荣誉Save " + _lvHonor);
        //官职等级荣誉
        _Govment_lvHonor.Text = "[#ffff00]" + _lvHonor;

        Debug.Log("当前荣誉" + GameDatas.tServerUserData.c_gr_l.dwGloryPoints);
        //角色当前拥有荣誉
        _Govment_CurHonor.Text = "[#ffff00]" + GameDatas.tServerUserData.c_gr_l.dwGloryPoints;

        _Govment_Up.Text = "[#ffff00]" + _Up;
        _User_Name.Text = "[#ffff00]" + GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));
        int t = 32;
        Texture2D _Sprite = Resources.Load("_View_TouXiang/GuanZhi/" + (t + _guanzhi)) as Texture2D;

        float _Width = _Sprite.width;
        float _Height = _Sprite.height;
        _TouXiangGovSptite.Setup(_Width, _Height, Vector2.zero, new Vector2(_Width, _Height));

        _TouXiangGovSptite.SetTexture(_Sprite);
    }
    /// <summary>
    /// 更新收税
    /// </summary>
    public void ViewUpdata_ZhengShuiSave()
    {
        // Refreshes the tax panel. It clears both Revenue success flags, shows remaining and
        // maximum normal collections and the forced-collection cost, computes the income per
        // collection, and restarts the cooldown countdown. It then runs the navigation pair chosen
        // by _RevenueSave.delegateType. ViewUpdata_ZhengShui below does the same.
        _Right_Text.Text = "\u0008\u0008[#00ff00]官邸和国库的等级越高,单次征收银币数量越多,每次征收需要耗费征收时间(CD),可以在本界面点击清除CD.";
        Revenue.IsZhengShuiSucess = false;
        Revenue.IsQiangZhengSucess = false;
        _Revenue._Normal_Count = GameDatas.tServerUserData.c_gr_revenuesave.cbRevenueCnt;
        int _resudence = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
        string queryString = "SELECT CountMax FROM DT_MnsnInf WHERE Level= '" + _resudence + "'";
        SqliteDataReader myReader = ClientSqllite.ExecuteQuery(queryString);
        while (myReader.Read())
        {
            _Revenue._Normal_Max_Count = myReader.GetInt32(myReader.GetOrdinal("CountMax"));
        }
        // The remaining count is the maximum from the residence row minus the collections used: a
        // maximum of 10 with 3 used shows "7/10".
        _Revenue_Normal.Text = (_Revenue._Normal_Max_Count - _Revenue._Normal_Count) + "/" + _Revenue._Normal_Max_Count;
        _Revenue._Forece_Count = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt;
        // The forced-collection cost grows with each use: (count + 1) × CleanCd.getNum for the tax
        // type. With 2 uses and a unit of 10, the label shows 30.
        _Revenue_Force.Text = ((_Revenue._Forece_Count + 1) * CleanCd.getNum((int)CleanCdType.ZHENGSHUI)) + "";
        SqliteTransaction _TrsyInfTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        // The treasury row is selected by the text of _ExchequerNum, so that label must hold the
        // bare level for the match to succeed.
        SqliteDataReader _TrsyInfDR = ClientSqllite.db.SelectWhere("DT_TrsyInf", new string[]{ "Level", "GetNumber" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _ExchequerNum.Text });
        _TrsyInfTra.Commit();
        int _TrsyNum = 0;
        int _level = 0;
        while (_TrsyInfDR.Read())
        {
            // Income per collection is the treasury level × the residence level parsed from its
            // label, plus the row's GetNumber. Treasury 5, residence 3 and GetNumber 100 give 115.
            // With no row, 0 is shown.
            _TrsyNum = _TrsyInfDR.GetInt32(_TrsyInfDR.GetOrdinal("GetNumber"));
            _level = _TrsyInfDR.GetInt32(_TrsyInfDR.GetOrdinal("Level"));
            //得到当前等级收入
            _TrsyNum = _level * int.Parse(_ResidenceNum.Text) + _TrsyNum;
        }
        _Revenue_Normal_One.Text = "[#ff0000]" + _TrsyNum;
        int cd = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond;
        _Revenue_Cd.Text = "[#0277d2]" + TimeTest.SecondsTime(cd);
        // Any running countdown is cancelled first, so repeated refreshes never leave two timers
        // decrementing the same field twice a second. A new one starts only if time remains.
        CancelInvoke("invokeZhengShuiTime");
        if (cd > 0)
        {
            InvokeRepeating("invokeZhengShuiTime", 1f, 1f);
        }
        // delegateType 0 sends the forward navigation pair, and 2 sends the back pair after
        // rebuilding the back array. Other values skip navigation.
        switch (_RevenueSave.delegateType)
        {
            case 0:
                _RevenueSave.initNavigationArray();
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_OTHERTALE, _RevenueSave._DissMiss);
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_SHOW, _RevenueSave._BringIn);
                break;
            case 2:
                _RevenueSave.initNavigationBackArray();
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_SHOWBACK, _RevenueSave._DissMiss);
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_OTHERBACK, _RevenueSave._BringIn);
                break;
        }
    }

    public void ViewUpdata_ZhengShui()
    {
        // Same as ViewUpdata_ZhengShuiSave, apart from where the control characters sit in the
        // help text and an extra log of the cooldown.
        _Right_Text.Text = "[#00ff00]\u0008\u0008官邸和国库的等级越高,单次征收银币数量越多,每次征收需要耗费征收时间(CD),可以在本界面点击清除CD.";
        Revenue.IsZhengShuiSucess = false;
        Revenue.IsQiangZhengSucess = false;
        _Revenue._Normal_Count = GameDatas.tServerUserData.c_gr_revenuesave.cbRevenueCnt;
        int _resudence = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
        string queryString = "SELECT CountMax FROM DT_MnsnInf WHERE Level= '" + _resudence + "'";
        SqliteDataReader myReader = ClientSqllite.ExecuteQuery(queryString);
        while (myReader.Read())
        {
            _Revenue._Normal_Max_Count = myReader.GetInt32(myReader.GetOrdinal("CountMax"));
        }
        _Revenue_Normal.Text = (_Revenue._Normal_Max_Count - _Revenue._Normal_Count) + "/" + _Revenue._Normal_Max_Count;
        _Revenue._Forece_Count = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwForceRevenueCnt;
        _Revenue_Force.Text = ((_Revenue._Forece_Count + 1) * CleanCd.getNum((int)CleanCdType.ZHENGSHUI)) + "";
        SqliteTransaction _TrsyInfTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader _TrsyInfDR = ClientSqllite.db.SelectWhere("DT_TrsyInf", new string[]{ "Level", "GetNumber" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _ExchequerNum.Text });
        _TrsyInfTra.Commit();
        int _TrsyNum = 0;
        int _level = 0;
        while (_TrsyInfDR.Read())
        {
            _TrsyNum = _TrsyInfDR.GetInt32(_TrsyInfDR.GetOrdinal("GetNumber"));
            _level = _TrsyInfDR.GetInt32(_TrsyInfDR.GetOrdinal("Level"));
            //得到当前等级收入
            _TrsyNum = _level * int.Parse(_ResidenceNum.Text) + _TrsyNum;
        }
        _Revenue_Normal_One.Text = "[#ff0000]" + _TrsyNum;
        int cd = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond;
        Debug.Log("Time " + cd);
        _Revenue_Cd.Text = "[#0277d2]" + TimeTest.SecondsTime(cd);
        CancelInvoke("invokeZhengShuiTime");
        if (cd > 0)
        {
            InvokeRepeating("invokeZhengShuiTime", 1f, 1f);
        }
        switch (_RevenueSave.delegateType)
        {
            case 0:
                _RevenueSave.initNavigationArray();
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_OTHERTALE, _RevenueSave._DissMiss);
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_SHOW, _RevenueSave._BringIn);
                break;
            case 2:
                _RevenueSave.initNavigationBackArray();
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_SHOWBACK, _RevenueSave._DissMiss);
                _RevenueSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_REVENUESAVE_OTHERBACK, _RevenueSave._BringIn);
                break;
        }
    }

    /// <summary>
    /// 征税cd
    /// </summary>
    public void invokeZhengShuiTime()
    {
        // Post-decrement: time is the value before this tick, so the label lags the field by one
        // second. From 1, the field becomes 0 and the label shows 00:00:01. On the next tick time
        // is 0, so the field is reset to 0, the label shows 00:00:00 and the repeat stops. The
        // reset also covers whatever the decrement left behind.
        int time = (int)(GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond--);
        if (time <= 0)
        {
            GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond = 0;
            _Revenue_Cd.Text = "00:00:00";
            CancelInvoke("invokeZhengShuiTime");
        }
        else
        {
            if (time > 0)
            {
                _Revenue_Cd.Text = TimeTest.SecondsTime(time);
            }
        }
    }
    /// <summary>
    /// 声望
    /// </summary>
    public void ViewUpdata_ShengWang()
    {
        // The reputation pair forwards to _Repute: the plain refresh loads the list, and the save
        // variant refreshes it.
        _Repute.loadShengWangList();
    }
    public void ViewUpdata_ShengWangSave()
    {
        _Repute.shuaxinShengWangList();
    }

    /// <summary>
    /// 物品界面
    /// </summary>
    public void ViewUpdata_WuPin()
    {
        int id = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("task Id " + id);
        if (id >= 12)
        {
            EqLevelUpBtn.Hide(false);
            EqLevelUpBtn.controlIsEnabled = true;
            SellBtn.Hide(false);
            SellBtn.controlIsEnabled = true;
        }
        else
        {
            EqLevelUpBtn.Hide(true);
            EqLevelUpBtn.controlIsEnabled = false;
            SellBtn.Hide(true);
            SellBtn.controlIsEnabled = false;
        }
        _EquipInfoList.ClearList(false);
        _equipAttribute.UpdateImage(-1);
        Debug.Log("物品");
        int _Cuont = 0;
        // Entries with bag position above 6 count as bag items, which matches the equipped slots 0
        // to 6 that the attribute recomputation reads. Empty entries, with id 0, are skipped.
        foreach (CMD_GR_ItemInf _iteminf in GameDatas.tServerUserData.c_gr_iteminf)
        {
            if (_iteminf.dwItemId != 0)
            {
                if (_iteminf.byteBagPos > 6)
                {
                    _Cuont++;
                }
            }
        }
        // The capacity shown is _wupin_itemSave.itemCount × 4. For example, 9 items with itemCount
        // 5 display "9/20".
        _Bag_Text_Num.Text = "[#9a5624]" + _Cuont + "/" + _wupin_itemSave.itemCount * 4;
        _wupin_itemSave.createItemTable(_wupin_itemSave._itemSellList, false, true);
    }

    public void ViewUpdata_WuPinSave()
    {
        ViewUpdata_WuPin();
    }


    /// <summary>
    /// 装备界面
    /// </summary>
    public void ViewUpdata_ZhuangBei()
    {
        // Refreshes the equipment panel. It shows the occupation name from DT_Occupation and the
        // level, recomputes all attributes, and only then has _zhuangbei_itemSave build the actor
        // table and the equipment item table.
        int _occ = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        SqliteTransaction myTran = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader myReader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_Occupation WHERE OccupationId ='" + _occ + "'");
        myTran.Commit();
        while (myReader.Read())
        {
            _OccText.Text = "[#9a5624]职业: " + myReader.GetString(myReader.GetOrdinal("OccupationName"));
        }
        int _level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        _LevelText.Text = "[#9a5624]等级: " + _level;
        ViewUpdataActorAttribute();
        Debug.Log("@@@@@@@@@@@@@@装备");
        _zhuangbei_itemSave.createActorTable();
        _zhuangbei_itemSave.createItemTable(_zhuangbei_itemSave._equipSellList, true, false);
    }
    /// <summary>
    /// 装备界面
    /// </summary>
    public void ViewUpdata_ZhuangBeiSave()
    {
        // Same steps as ViewUpdata_ZhuangBei; only the label spacing and the log text differ.
        int _occ = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        SqliteTransaction myTran = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader myReader = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_Occupation WHERE OccupationId ='" + _occ + "'");
        myTran.Commit();
        while (myReader.Read())
        {
            _OccText.Text = "[#9a5624]职业:" + myReader.GetString(myReader.GetOrdinal("OccupationName"));
        }
        int _level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        _LevelText.Text = "[#9a5624]等级:" + _level;
        ViewUpdataActorAttribute();
        Debug.Log("@@@@@@@@@@@@@@@@装备Save");
        _zhuangbei_itemSave.createActorTable();
        _zhuangbei_itemSave.createItemTable(_zhuangbei_itemSave._equipSellList, true, false);
    }

    public void ViewUpate_ActorAttribute()
    {
        Debug.Log("@@@@@@@@@@@@@@@@更新角色属性");
        ViewUpdataActorAttribute();
    }


    /// <summary>
    /// 穿装备CB
    /// </summary>
    public void ViewUpdata_WearEquip()
    {
        int id = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("task Id " + id);
        if (id >= 12)
        {
            _equip_itemSave._DoffEqLevelBtn.Hide(false);
            _equip_itemSave._DoffEqlevelText.Hide(false);
            _equip_itemSave._DoffEqLevelBtn.controlIsEnabled = true;

            _equip_itemSave._WearEqLevelBtn.Hide(false);
            _equip_itemSave._WearEqlevelText.Hide(false);
            _equip_itemSave._WearEqLevelBtn.controlIsEnabled = true;
        }
        else
        {
            _equip_itemSave._DoffEqLevelBtn.Hide(true);
            _equip_itemSave._DoffEqlevelText.Hide(true);
            _equip_itemSave._DoffEqLevelBtn.controlIsEnabled = false;

            _equip_itemSave._WearEqLevelBtn.Hide(true);
            _equip_itemSave._WearEqlevelText.Hide(true);
            _equip_itemSave._WearEqLevelBtn.controlIsEnabled = false;
        }
        Debug.Log("穿装备ViewUpdata");
        BringInPkg = new int[] { 17 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        ViewNavigation(NAVIGATION_MESSAGE.VIEW_NO_PACKAGE, _BringIn);

        _WearEquip_Btn.SetValueChangedDelegate(_equip_itemSave.WearEquip);
    }

    /// <summary>
    /// 脱装备CB
    /// </summary>
    public void ViewUpdata_DoffEquip()
    {
        // Same gating as the wear dialog, but the map carries package 18 and the doff button is
        // hooked to DoffEquip.
        int id = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
        Debug.Log("task Id " + id);
        if (id >= 12)
        {
            _equip_itemSave._DoffEqLevelBtn.Hide(false);
            _equip_itemSave._DoffEqlevelText.Hide(false);
            _equip_itemSave._DoffEqLevelBtn.controlIsEnabled = true;

            _equip_itemSave._WearEqLevelBtn.Hide(false);
            _equip_itemSave._WearEqlevelText.Hide(false);
            _equip_itemSave._WearEqLevelBtn.controlIsEnabled = true;
        }
        else
        {
            _equip_itemSave._DoffEqLevelBtn.Hide(true);
            _equip_itemSave._DoffEqlevelText.Hide(true);
            _equip_itemSave._DoffEqLevelBtn.controlIsEnabled = false;

            _equip_itemSave._WearEqLevelBtn.Hide(true);
            _equip_itemSave._WearEqlevelText.Hide(true);
            _equip_itemSave._WearEqLevelBtn.controlIsEnabled = false;
        }
        BringInPkg = new int[] { 18 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        ViewNavigation(NAVIGATION_MESSAGE.VIEW_NO_PACKAGE, _BringIn);
        _DoffEquip_Btn.SetValueChangedDelegate(_equip_itemSave.DoffEquip);
        Debug.Log("脱装备ViewUpdata");
    }

    /// <summary>
    /// 修炼界面
    /// </summary>
    public void ViewUpdata_XiuLian()
    {
        Debug.LogWarning("更新修炼界面");
        // Refreshes the training panel: name coloured by rank, level, HP, MP, cooldown countdown,
        // experience against the level requirement, the arena's gain and cost, and both bars. The
        // name colour here uses cbGovenmentPos, not cbGovLevel.
        if (GameDatas.tServerUserData.c_gr_l.szPlayerName != null)
        {
            string _gzColor = string.Empty;
            int _gzLevel = GameDatas.tServerUserData.c_gr_l.cbGovenmentPos;
            switch (_gzLevel)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    _gzColor = "[#FFFFF]";
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    _gzColor = "[#33FF00]";
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    _gzColor = "[#0033FF]";
                    break;
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                    _gzColor = "[#FF00FF]";
                    break;
                case 20:
                    _gzColor = "[#FF3300]";
                    break;
                default:
                    break;
            }
            string _uName = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));

            _Training_User_Name.Text = _gzColor + _uName;
        }
        else
        {
            // When no name bytes exist, a fixed placeholder name is shown instead of a decoded
            // one.
            _Training_User_Name.Text = "[#FFFF00]小王";
        }
        int _mTrainUserLevel = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        int _mOccID = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        _Training_User_Level.Text = "[#FF3300]" + _mTrainUserLevel;
        _TouXiangLevel.Text = _mTrainUserLevel + "";
        SqliteTransaction _LevelTra1 = ClientSqllite.db.SqlConnection().BeginTransaction();
        // The level row gives both the experience needed for the next level (NeedExperience) and
        // the MP shown as current and maximum.
        SqliteDataReader myReader1 = ClientSqllite.db.ExecuteQuery("SELECT * FROM DT_LvlPrprtyDtl WHERE Level ='" + _mTrainUserLevel + "' AND OccupationId ='" + _mOccID + "'");
        _LevelTra1.Commit();
        int _ExpLevel = 0, _mLevlMp = 0;
        while (myReader1.Read())
        {
            _ExpLevel = myReader1.GetInt32(myReader1.GetOrdinal("NeedExperience"));
            _mLevlMp = myReader1.GetInt32(myReader1.GetOrdinal("Mp"));
        }
        Debug.Log("NeedExperience   " + _ExpLevel);
        int long1 = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        int maxHp = (int)GameDatas.tServerUserData.c_gr_l.dwMaxHp;
        // HP uses the same rule as the attribute recomputation: dwFoods capped at dwMaxHp, with
        // the cap shown as maximum.
        if (long1 > maxHp)
        {
            _Training_Curr_Hp.Text = maxHp + "";
        }
        else
        {
            _Training_Curr_Hp.Text = long1 + "";
        }
        _Training_Max_Hp.Text = maxHp + "";

        _Training_Curr_Mp.Text = _mLevlMp + "";
        _Training_Max_Mp.Text = _mLevlMp + "";
        // The training cooldown is shown through TimeTest.SecondsTime. Any previous countdown is
        // cancelled before a new one starts, so only one timer decrements the field.
        int _cdTime = (int)GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond;
        _Training_Cd_Timer.Text = TimeTest.SecondsTime(_cdTime);
        CancelInvoke("invokeXiuLianTime");
        if (_cdTime > 0)
        {
            InvokeRepeating("invokeXiuLianTime", 1f, 1f);
        }

        string _CurrExp = GameDatas.tServerUserData.c_gr_arenasave.dwExps + "";
        string _ExpLevelProgBar = _ExpLevel + "";
        _Training_Exp_Curr.Text = GameDatas.tServerUserData.c_gr_arenasave.dwExps + "";
        _Training_Exp_CurrBG.Text = GameDatas.tServerUserData.c_gr_arenasave.dwExps + "";
        _Training_Exp_Level.Text = _ExpLevel + "";
        _Training_Exp_LevelBG.Text = _ExpLevel + "";
        _Training_Exp_Center.Text = "/";
        _Training_Exp_CenterBG.Text = "/";

        Debug.LogWarning("角色当前经验值:" + GameDatas.tServerUserData.c_gr_arenasave.dwExps);
        // The arena level row supplies AddExp, the experience gained, and ConsumptionEnergy, the
        // cost. Both stay 0 when no row matches.
        int _guanzhiAddExp = 0, _Power = 0, _arenaLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel;
        SqliteTransaction _guanzhiTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader _GuanzhiDR = ClientSqllite.db.SelectWhere("DT_ArnInf", new string[]{ "ConsumptionEnergy,AddExp" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _arenaLevel + "" });
        _guanzhiTra.Commit();
        while (_GuanzhiDR.Read())
        {
            _Power = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("ConsumptionEnergy"));
            _guanzhiAddExp = _GuanzhiDR.GetInt32(_GuanzhiDR.GetOrdinal("AddExp"));
        }
        // 更新经验
        ProBarUpdate proBar = _Traiming_Exp_proBar.GetComponent<ProBarUpdate>();
        // From level 40 the numeric experience labels are hidden and the centre labels read MAX
        // instead. The progress bar is still fed below.
        if (_mTrainUserLevel >= 40)
        {
            _Training_Exp_Curr.Hide(true);
            _Training_Exp_CurrBG.Hide(true);
            _Training_Exp_Level.Hide(true);
            _Training_Exp_LevelBG.Hide(true);
            _Training_Exp_Center.Text = "[#1f3f02]MAX";
            _Training_Exp_CenterBG.Text = "[#eac966]MAX";
        }
        Debug.LogWarning("curr " + _CurrExp + " expLevel " + _ExpLevelProgBar + " " + _guanzhiAddExp);
        // The bar receives the current and needed experience as strings, plus the gain as an int.
        proBar.UpdataProcessBar(_CurrExp, _ExpLevelProgBar, _guanzhiAddExp);
        _Training_Left_Info.Text = "[#0277d2]" + _guanzhiAddExp;
        _Training_Right_Info.Text = "[#0277d2]" + _Power;


        // The bar ratios are parsed back from the labels just written. HP 80 of 100 gives 0.8. MP
        // always gives 1 when the level row exists, because both MP labels hold the same table
        // value.
        _TraHpBar.Value = float.Parse(_Training_Curr_Hp.Text) / float.Parse(_Training_Max_Hp.Text);

        _TraMpBar.Value = float.Parse(_Training_Curr_Mp.Text) / float.Parse(_Training_Max_Mp.Text);

        // As in the tax panel, the arena navigation hides with _DissMiss before showing with
        // _BringIn.
        _ArenaSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_ARENASAVE_OTHERTALE, _ArenaSave._DissMiss);
        _ArenaSave.ViewNavigation(NAVIGATION_MESSAGE.VIEW_ARENASAVE_SHOW, _ArenaSave._BringIn);

    }

    public void ViewUpdata_XiuLianSave()
    {
        ViewUpdata_XiuLian();
    }
    /// <summary>
    /// 修炼时间
    /// </summary>
    public void invokeXiuLianTime()
    {
        // Same countdown scheme as invokeZhengShuiTime, applied to the training cooldown and
        // keeping the colour prefix on the final 00:00:00.
        int time = (int)(GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond--);
        if (time <= 0)
        {
            GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond = 0;
            _Training_Cd_Timer.Text = "[#0277d2]00:00:00";
            CancelInvoke("invokeXiuLianTime");
        }
        else
        {
            if (time > 0)
            {
                _Training_Cd_Timer.Text = "[#0277d2]" + TimeTest.SecondsTime(time);
            }
        }
    }

    public void ViewUpdata_TianFu()
    {
        _equipAttribute.UpdateImage(-1);
        // Refreshes the talent view. It resets the attribute image, initialises the talent
        // component, shows the talent name from DT_Talent for this occupation, and highlights one
        // of the three branch sprites from the talent id.
        _college_skill.initTalent();
        int _tId = GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId;
        int _OccID = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        string queryString = "SELECT TalentName  FROM DT_Talent WHERE OccupationId = '" + _OccID + "' AND TalentID = '" + _tId + "'";
        SqliteDataReader myReader = ClientSqllite.db.ExecuteQuery(queryString);
        // The no-talent text is set before reading, so it remains when no DT_Talent row matches,
        // including talent id 0.
        _currTalentName.Text = "[#567f00]您尚未选择任何天赋";
        while (myReader.Read())
        {
            string _talentName = myReader.GetString(myReader.GetOrdinal("TalentName"));
            _currTalentName.Text = "[#567f00]当前天赋:" + _talentName;
        }
        Debug.Log("天赋ID " + _tId);
        if (_tId == 0)
        {
            _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
            _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
            _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
        }
        else if (_tId != 0)
        {
            // Ids 2, 7, …, 27 activate the first branch; 3, 8, …, 28 the second; 4, 9, …, 29 the
            // third. That is id modulo 5 giving 2, 3 or 4, up to 29. Any other non-zero id leaves
            // all three sprites as they were.
            switch (_tId)
            {
                case 2:
                case 7:
                case 12:
                case 17:
                case 22:
                case 27:
                    _collegeOne.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_1);
                    _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
                    _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
                    break;
                case 3:
                case 8:
                case 13:
                case 18:
                case 23:
                case 28:
                    _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
                    _collegeTwo.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_2);
                    _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
                    break;
                case 4:
                case 9:
                case 14:
                case 19:
                case 24:
                case 29:
                    _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
                    _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
                    _collegeThree.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_3);
                    break;
            }
        }
    }

    /// <summary>
    /// Same steps as ViewUpdata_TianFu.
    /// </summary>
    public void ViewUpdata_TianFuSave()
    {
        _equipAttribute.UpdateImage(-1);
        _college_skill.initTalent();
        int _tId = GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId;
        int _OccID = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        string queryString = "SELECT TalentName  FROM DT_Talent WHERE OccupationId = '" + _OccID + "' AND TalentID = '" + _tId + "'";
        SqliteDataReader myReader = ClientSqllite.db.ExecuteQuery(queryString);
        _currTalentName.Text = "[#567f00]您尚未选择任何天赋";
        while (myReader.Read())
        {
            string _talentName = myReader.GetString(myReader.GetOrdinal("TalentName"));
            _currTalentName.Text = "[#567f00]当前天赋:" + _talentName;
        }
        Debug.Log("天赋ID " + _tId);
        if (_tId == 0)
        {
            _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
            _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
            _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
        }
        else if (_tId != 0)
        {
            switch (_tId)
            {
                case 2:
                case 7:
                case 12:
                case 17:
                case 22:
                case 27:
                    _collegeOne.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_1);
                    _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
                    _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
                    break;
                case 3:
                case 8:
                case 13:
                case 18:
                case 23:
                case 28:
                    _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
                    _collegeTwo.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_2);
                    _collegeThree.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_3);
                    break;
                case 4:
                case 9:
                case 14:
                case 19:
                case 24:
                case 29:
                    _collegeOne.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_1);
                    _collegeTwo.SetUnActiveSprite((int)GameDefine.UISPRITE.UNACTIVE_SPRITE_2);
                    _collegeThree.SetActiveSprite((int)GameDefine.UISPRITE.ACTIVE_SPRITE_3);
                    break;
            }
        }
    }

    /// <summary>
    /// The skill pair differs in its call: the plain refresh builds the skill table, and the save
    /// variant updates the existing one. Both then reset the attribute image.
    /// </summary>
    public void ViewUpdata_JiNeng()
    {
        Debug.Log("创建技能表");
        _college_skill.createSkillTable();
        _equipAttribute.UpdateImage(-1);
    }

    public void ViewUpdata_JiNengSave()
    {
        Debug.Log("更新技能表");
        _college_skill.UpdateSkillTable();
        _equipAttribute.UpdateImage(-1);
    }

    /// <summary>
    /// The ZhuanShu pair forwards to the matching _college_skill view method and resets the
    /// attribute image.
    /// </summary>
    public void ViewUpdata_ZhuanShu()
    {
        _college_skill.UpdateViewZhuanShu();
        _equipAttribute.UpdateImage(-1);
    }

    public void ViewUpdata_ZhuanShuSave()
    {
        _college_skill.UpdateViewZhuanShuSave();
        _equipAttribute.UpdateImage(-1);
    }

    /// <summary>
    /// Both task refreshes, plain and save, rebuild the main task list the same way, as the two
    /// daily-job refreshes below do for their list.
    /// </summary>
    public void ViewUpdata_ZhuXian()
    {
        _task_info.createMainTask();
        Debug.Log("ViewUpdata_ZhuXian");
    }

    public void ViewUpdata_ZhuXianSave()
    {
        _task_info.createMainTask();
        Debug.Log("ViewUpdata_ZhuXianSave");
    }

    public void ViewUpdata_RiChang()
    {
        _dayJob.createDayJobItem();
        Debug.Log("ViewUpdata_RiChang");
    }

    public void ViewUpdata_RiChangSave()
    {
        _dayJob.createDayJobItem();
        Debug.Log("ViewUpdata_RiChangSave");
    }
    /// <summary>
    /// 公告
    /// </summary>
    public void ViewUpdata_GongGao()
    {
        // Both announcement refreshes pass the same two labels to msg.ViewUpdate.
        msg.ViewUpdate(_SystemAnn_Info, _SystemAnn_Time);
    }

    public void ViewUpdata_GongGaoSave()
    {
        msg.ViewUpdate(_SystemAnn_Info, _SystemAnn_Time);
    }

    /// <summary>
    /// The gift pair calls the same method. The food price, exchange, world, area, mail, building,
    /// strategy, activity, shop, Geminla, charts, reminder, creation, Fruition, Glorys, look-user
    /// and ChiBi pairs below each forward to the component's matching plain or save method.
    /// </summary>
    public void ViewUpdata_Gift()
    {
        _Gift.ViewUpdateGift();
    }

    public void ViewUpdata_GiftSave()
    {
        _Gift.ViewUpdateGift();
    }

    public void ViewUpdate_FoodPrice()
    {
        _foodPrice.ViewUpdate();
    }

    public void ViewUpdate_FoodPriceSave()
    {
        _foodPrice.ViewUpdateSave();
    }

    public void ViewUpdate_Convm()
    {
        _Convm.ViewUpdate();
    }

    public void ViewUpdate_ConvmSave()
    {
        _Convm.ViewUpdateSave();
    }

    public void ViewUpdate_World()
    {
        _World.ViewWorldUpdate();
    }

    public void ViewUpdate_WorldSave()
    {
        _World.ViewWorldUpdateSave();
    }

    public void ViewUpdate_Area()
    {
        _Area.ViewAreaUpdate();
    }

    public void ViewUpdate_AreaSave()
    {
        _Area.ViewAreaUpdateSave();
    }

    public void ViewUpdate_Email()
    {
        _Email.ViewUpdate();
    }

    public void ViewUpdate_EmailSave()
    {
        _Email.ViewUpdateSave();
    }

    public void ViewUpdate_EmailLook()
    {
        _Email.ViewLookUpdate();
    }

    public void ViewUpdate_EmailLookSave()
    {
        _Email.ViewLoolUpdateSave();
    }

    public void ViewUpdate_EmailWrite()
    {
        _Email.ViewWriteUpdate();
    }

    public void ViewUpdate_EmailWriteSave()
    {
        _Email.ViewWriteUpdateSave();
    }

    public void ViewUpdate_EmailReSend()
    {
        _Email.ViewReSendUpdate();
    }

    public void ViewUpdate_EmailReSendSave()
    {
        _Email.ViewResendUpdateSave();
    }

    public void ViewUpdate_EmailDelete()
    {
        _Email.ViewDeleteUpdate();
    }

    public void ViewUpdate_EmailDeleteSave()
    {
        _Email.ViewDeleteUpdateSave();
    }

    public void ViewUpdate_EmailAllDelete()
    {
        _Email.ViewUpdate_EmailAllDelete();
    }

    public void ViewUpdate_EmailAllDeleteSave()
    {
        _Email.ViewUpdate_EmailAllDeleteSave();
    }

    public void ViewUpdate_EmailSaveMgr()
    {
        _Email.ViewUpdate_EmailSaveMgr();
    }

    public void ViewUpdate_EmailMgrSave()
    {
        _Email.ViewUpdate_EmailMgrSave();
    }

    public void ViewUpdate_CustemService()
    {

        _Email.UpdateCuestmService();
    }

    public void ViewUpdate_CustemServiceSave()
    {
        _Email.UpdateCuestmServiceSave();
    }

    public void ViewUpdateJzdl()
    {
        _buildcd.ViewUpdate();
    }

    public void ViewUpdateJzdlSave()
    {
        _buildcd.ViewUpdateSave();
    }

    public void ViewUpdateStrategy()
    {
        _Strategy.ViewUpdate();
    }

    public void ViewUpdateStrategySave()
    {
        _Strategy.ViewUpdateSave();
    }

    /// <summary>
    /// Both bag-space refreshes make the same call to _wupin_itemSave.startCerateOtherItem.
    /// </summary>
    public void ViewUpdateBagSpce()
    {
        _wupin_itemSave.startCerateOtherItem();
    }

    public void ViewUpdateBagSpceSave()
    {
        _wupin_itemSave.startCerateOtherItem();
    }


    public void ViewUpdateActivity()
    {
        _Activity.ViewUpdate();
    }

    public void ViewUpdateActivitySave()
    {
        _Activity.ViewUpdateSave();
    }

    public void ViewUpdateShop()
    {
        _systeShop.ViewUpdateShop();
    }

    public void ViewUpdateShopSave()
    {
        _systeShop.ViewUpdateShopSave();
    }

    /// <summary>
    /// The look-user pair goes through _World, while the look-attribute pair further down goes
    /// through _LookUserAttribute.
    /// </summary>
    public void ViewUpdateLookUser()
    {
        _World.ViewUpdateLookUser();
    }

    public void ViewUpdateLookUserSave()
    {
        _World.ViewUpdateLookUserSave();
    }

    public void ViewUpdateGeminla()
    {
        _Geminla.ViewUpdateGeminla();
    }

    public void ViewUpdateLGeminlaSave()
    {
        _Geminla.ViewUpdateLGeminlaSave();
    }

    public void ViewUpdateCharts()
    {
        _Charts.ViewUpdateCharts();
    }

    public void ViewUpdateChartsSave()
    {
        _Charts.ViewUpdateChartsSave();
    }

    public void ViewUpdateTaskRemind()
    {
        _TaskRemind.ViewUpdataTaskRemind();
    }

    public void ViewUpdateTaskRemindSave()
    {
        _TaskRemind.ViewUpdataTaskRemindSave();
    }

    public void ViewUpdateTalk()
    {
        _TalkCreateName.ViewUpdateTalk();
    }

    public void ViewUpdateTalkSave()
    {
        _TalkCreateName.ViewUpdateTalkSave();
    }

    public void ViewUpdateFruition()
    {
        _Fruition.ViewUpdateFruition();
    }
    public void ViewUpdateFruitionSave()
    {
        _Fruition.ViewUpdateFruitionSave();
    }

    public void ViewUpdateGlorys()
    {
        _Glorys.ViewUpdateGlorys();
    }

    public void ViewUpdateGlorysSave()
    {
        _Glorys.ViewUpdateGlorysSave();
    }

    public void ViewUpdateLookUserAttribute()
    {
        _LookUserAttribute.ViewUpdateLookUserAttribute();
    }

    public void ViewUpdateLookUserAttributeSave()
    {
        _LookUserAttribute.ViewUpdateLookUserAttributeSave();
    }

    public void ViewUpdateChiBi()
    {
        _Zhengzhan.ViewUpdateChiBi();
    }

    public void ViewUpdateChiBiSave()
    {
        _Zhengzhan.ViewUpdateChiBiSave();
    }
    /// <summary>
    /// 加载游戏数据
    /// </summary>
    private void LoadGameData()
    {
        // Initial fill after Start: resource labels from the snapshot, the rank name, building
        // levels, the country emblem, the name and rank icon, and then both resource bars.
        buildngColor = string.Empty;
        _energy_Num.Text = GameDatas.tServerUserData.c_gr_l.dwEnergyPoints + "";


        // The food label shows only food above max HP. Foods 250 with max HP 200 shows 50. Foods
        // 150 wraps the uint subtraction, the unchecked cast makes it -50, and it is shown as 0.
        int food = (int)(GameDatas.tServerUserData.c_gr_l.dwFoods - GameDatas.tServerUserData.c_gr_l.dwMaxHp);
        if (food <= 0)
        {
            food = 0;
        }
        _food_Num.Text = food + "";
        _gold_Num.Text = GameDatas.tServerUserData.c_gr_l.dwGolds + "";

        _honor_Num.Text = GameDatas.tServerUserData.c_gr_l.dwGloryPoints + "";
        _magic_Num.Text = GameDatas.tServerUserData.c_gr_l.dwMagicPoints + "";
        _silver_Num.Text = GameDatas.tServerUserData.c_gr_l.dwSilvers + "";

        _vigor_Num.Text = GameDatas.tServerUserData.c_gr_l.dwStaminaPoints + "";
        //官职
        if (GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0 && GameDatas.tServerUserData.c_gr_l.cbGovenmentPos == 0)
        {
            // With both the saved rank level and the rank position at 0, the fixed no-rank text is
            // shown without any query.
            _Govement_Name.Text = "[#00ff33]无官职";
        }
        else
        {
            // The saved rank level is preferred. The rank position is used when the saved level is
            // 0 but the position is not, for example saved level 0 and position 4 looks up level
            // 4.
            int _level = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
            if (GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0 && GameDatas.tServerUserData.c_gr_l.cbGovenmentPos != 0)
            {
                _level = GameDatas.tServerUserData.c_gr_l.cbGovenmentPos;
            }
            SqliteTransaction _guanzhiNameTra = ClientSqllite.db.SqlConnection().BeginTransaction();
            SqliteDataReader _GuanzhiNameDR = ClientSqllite.db.SelectWhere("DT_GvrnmntInf", new string[]{ "Level", "Name", "Glory", "ImmediatelySivers" }, new string[]{ "Level" }, new string[]{ "=" }, new string[] { _level + "" });
            _guanzhiNameTra.Commit();
            string _name = string.Empty;
            while (_GuanzhiNameDR.Read())
            {
                _name = _GuanzhiNameDR.GetString(_GuanzhiNameDR.GetOrdinal("Name"));
            }
            _Govement_Name.Text = "[#00ff33]" + _name;
        }

        //建筑

        Debug.LogWarning("buildngColor + " + buildngColor);
        // Building labels are the colour prefix plus the level from buildingInfo, the format that
        // ViewUpdataBuildLevel later parses back.
        _ResidenceNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
        _ShopNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel;
        _ExchequerNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel;
        _AltarNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel;
        _StoreNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel;
        _ArenaNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbArenaLevel;
        _TrialsNum.Text = buildngColor + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel;

        // UpdateFood and UpateMagic read building levels from the snapshot rather than from the
        // labels, so their place after the label fill does not affect their results.
        ViewUpdateUserContry();
        InitTouXiangGovment();

        UpdateFood();
        UpateMagic();
    }

    /// <summary>
    /// 初始化头像
    /// </summary>
    public void InitTouXiangGovment()
    {
        // Sets the name colour, rank icon, level label and occupation portrait. The rank level
        // falls back to cbGovenmentPos as in LoadGameData, and the colour bands match
        // ViewUpdataUser.
        int _guanzhi = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
        if (GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel == 0 && GameDatas.tServerUserData.c_gr_l.cbGovenmentPos != 0)
        {
            _guanzhi = GameDatas.tServerUserData.c_gr_l.cbGovenmentPos;
        }
        string _guanzhiColor = string.Empty;
        switch (_guanzhi)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
                _guanzhiColor = "[#FFFFF]";
                break;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                _guanzhiColor = "[#33FF00]";
                break;
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                _guanzhiColor = "[#0033FF]";
                break;
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
                _guanzhiColor = "[#FF00FF]";
                break;
            case 20:
                _guanzhiColor = "[#FF3300]";
                break;
            default:
                break;
        }
        string _uName = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));


        _UserNameText.Text = _guanzhiColor + _uName;
        _NameForEquipPanel.Text = _guanzhiColor + _uName;
        int t = 32;
        // Icon path as in ViewUpdata_GuanZhi: base folder plus (32 + rank), with the texture's
        // pixel size used for Setup.
        Texture2D _Sprite = Resources.Load("_View_TouXiang/GuanZhi/" + (t + _guanzhi)) as Texture2D;


        float _Width = _Sprite.width;
        float _Height = _Sprite.height;
        Debug.LogWarning(_Width + " " + _Height + " " + (t + _guanzhi));
        _TouXiangGovSptite.Setup(_Width, _Height, Vector2.zero, new Vector2(_Width, _Height));

        _TouXiangGovSptite.SetTexture(_Sprite);
        // CalcPixelToUV runs after Setup and SetTexture, so it works from the new texture and the
        // new size.
        _TouXiangGovSptite.CalcPixelToUV();

        _TouXiangLevel.Text = GameDatas.tServerUserData.c_gr_l.dwLevel + "";

        //界面中心头像
        int _occ = GameDatas.tServerUserData.c_gr_l.cbOccupation;

        // Occupations 1 to 6 each load their own portrait. Occupation 0 skips this block, and any
        // other value passes a null texture to SetTexture.
        if (_occ > 0)
        {
            Texture2D _occSprite = null;
            switch (_occ)
            {
                case 1:
                    _occSprite = Resources.Load("_View_TouXiang/Warrior") as Texture2D;
                    break;
                case 2:
                    _occSprite = Resources.Load("_View_TouXiang/Boxer") as Texture2D;
                    break;
                case 3:
                    _occSprite = Resources.Load("_View_TouXiang/Sages") as Texture2D;
                    break;
                case 4:
                    _occSprite = Resources.Load("_View_TouXiang/Physician") as Texture2D;
                    break;
                case 5:
                    _occSprite = Resources.Load("_View_TouXiang/Priest") as Texture2D;
                    break;
                case 6:
                    _occSprite = Resources.Load("_View_TouXiang/Archers") as Texture2D;
                    break;
            }
            if (_TouXiangActorSprite != null)
            {
                _TouXiangActorSprite.SetTexture(_occSprite);
            }
        }
    }
    /// <summary>
    /// 更新头像官职变化
    /// </summary>
    public void UpateTouXiangGovment()
    {
        // Redraws the name colour and rank icon from cbGovLevel alone, with no fallback to
        // cbGovenmentPos. It leaves _NameForEquipPanel and the level label unchanged.
        int _guanzhi = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel;
        string _guanzhiColor = string.Empty;
        switch (_guanzhi)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
                _guanzhiColor = "[#FFFFF]";
                break;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                _guanzhiColor = "[#33FF00]";
                break;
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                _guanzhiColor = "[#0033FF]";
                break;
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
                _guanzhiColor = "[#FF00FF]";
                break;
            case 20:
                _guanzhiColor = "[#FF3300]";
                break;
            default:
                break;
        }
        string _uName = GameTools.CstringZero(Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName));

        _UserNameText.Text = _guanzhiColor + _uName;
        int t = 32;
        Texture2D _Sprite = Resources.Load("_View_TouXiang/GuanZhi/" + (t + _guanzhi)) as Texture2D;


        float _Width = _Sprite.width;
        float _Height = _Sprite.height;
        Debug.LogWarning(_Width + " " + _Height + " " + (t + _guanzhi));
        _TouXiangGovSptite.Setup(_Width, _Height, Vector2.zero, new Vector2(_Width, _Height));

        _TouXiangGovSptite.SetTexture(_Sprite);
        _TouXiangGovSptite.CalcPixelToUV();
    }

    /// <summary>
    /// 更新食物比例条
    /// </summary>
    public void UpdateFood()
    {
        // The food bar ratio is dwFoods over the AmountLimit of the current market level, with
        // food capped at that limit. For example, 300 food with a limit of 500 gives 0.6, and 800
        // gives 1.
        int curr = (int)GameDatas.tServerUserData.c_gr_l.dwFoods;
        int _resudence1 = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMarketLevel;
        string queryString1 = "SELECT * FROM DT_MarketInf WHERE Level = '" + _resudence1 + "'";
        SqliteTransaction _marketInfTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader myReader1 = ClientSqllite.db.ExecuteQuery(queryString1);
        _marketInfTra.Commit();
        int amountLimit = 0;
        while (myReader1.Read())
        {
            amountLimit = myReader1.GetInt32(myReader1.GetOrdinal("AmountLimit"));
        }
        if (curr >= amountLimit)
        {
            curr = amountLimit;
        }
        // Both bars get the same ratio: the city header bar and the resource view bar.
        _TouXiangFoodBar.Value = float.Parse((curr) + "") / float.Parse((amountLimit) + "");
        _LookResourceFoodBar.Value = float.Parse((curr) + "") / float.Parse((amountLimit) + "");
    }

    /// <summary>
    /// 更新魔法比例条
    /// </summary>
    public void UpateMagic()
    {
        // The magic bar reads the altar table one level above the current altar, capped at 40.
        // Altar 10 reads row 11, and altar 39 or above reads row 40. Its ImmediatelyMagic is the
        // limit that magic points are capped at and divided by.
        int curr = (int)GameDatas.tServerUserData.c_gr_l.dwMagicPoints;
        int _resudence = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbAltarLevel;
        int i = 0;
        if (_resudence + 1 >= 40)
        {
            i = 40;
        }
        else
        {
            i = _resudence + 1;
        }
        string queryString1 = "SELECT * FROM DT_Altinf WHERE Level = '" + i + "'";
        SqliteTransaction _altInfTra = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader myReader1 = ClientSqllite.db.ExecuteQuery(queryString1);
        int amountLimit = 0;
        while (myReader1.Read())
        {
            amountLimit = myReader1.GetInt32(myReader1.GetOrdinal("ImmediatelyMagic"));
            Debug.LogWarning(" amountLimit " + amountLimit);
        }
        _altInfTra.Commit();
        if (curr >= amountLimit)
        {
            curr = amountLimit;
        }
        Debug.LogWarning("tttttttttttttt " + float.Parse((curr) + "") / float.Parse((amountLimit) + "") + " amountLimit " + amountLimit);
        _TouXiangMagicBar.Value = float.Parse((curr) + "") / float.Parse((amountLimit) + "");
        _LookReslurceMagicBar.Value = float.Parse((curr) + "") / float.Parse((amountLimit) + "");
    }


    /// <summary>
    /// 程序进入后台
    /// </summary>
    /// <param name="puase">If set to <c>true</c> puase.</param>
    void OnApplicationPause(bool puase)
    {
        // While paused, the time is recorded. On resume, the elapsed seconds are rounded and
        // subtracted from both the training and the tax cooldowns, each floored at 0. For example,
        // a 300 s cooldown with 120.4 s away becomes 180. The MinValue check skips a resume that
        // arrives before any pause has been recorded.
        if (puase)
        {
            pauseTime = DateTime.Now;
        }
        else if (pauseTime != DateTime.MinValue)
        {
            resumeTime = DateTime.Now;
            TimeSpan td = resumeTime - pauseTime;
            int _timeLong = (int)GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond;
            _timeLong -= Mathf.RoundToInt((float)td.TotalSeconds);
            if (_timeLong <= 0)
            {
                _timeLong = 0;
            }
            GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond = (uint)_timeLong;
            int time = (int)GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond;
            time -= Mathf.RoundToInt((float)td.TotalSeconds);
            if (time <= 0)
            {
                time = 0;
            }
            GameDatas.tServerUserData.c_gr_revenuesave.dwColdDownSecond = (uint)time;
        }
    }
}
