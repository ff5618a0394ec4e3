/*
 * Shows a text explanation of one character attribute at a time. Start sets up a state machine,
 * registers the entity and binds fourteen attribute buttons plus a back button, each attribute
 * button carrying an index 0–13 in Data. A press stores that index in cuttentSelectAttribute, then
 * brings in panel 56 along with a detail-update request, while back dismisses the same panel.
 * ViewUpdateLookUserAttribute clears the list and calls the update method for the stored index.
 * That method rebuilds the text of the single shared _UIListItem from GameDatas attribute values
 * and adds it to the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;

/// <summary>
/// 属性查看界面
/// </summary>
public class LookUserAttribute : BaseGameEntity
{
    /// <summary>
    /// 属性容器
    /// </summary>
    public SetContinat _setContinat;
    /// <summary>
    /// 单项
    /// </summary>
    public UIListItem _UIListItem;

    /// <summary>
    /// 据项点击
    /// </summary>
    public UIButton _Li_Liang_btn;
    /// <summary>
    /// Like _Li_Liang_btn, each button from here to _Ren_Xing_btn gets buttonDelegate and its own
    /// index in initDelegate, from 1 for this one to 13 for the last.
    /// </summary>
    public UIButton _Zhi_Li_btn;
    public UIButton _Wu_Shang_btn;
    public UIButton _Fa_Shang_btn;
    public UIButton _Jing_Zhun_btn;
    public UIButton _Bao_Ji_btn;
    public UIButton _Su_Du_btn;
    public UIButton _Xu_Hang_btn;
    public UIButton _Hu_Jia_btn;
    public UIButton _Kang_Xing_btn;
    public UIButton _Shan_Bi_btn;
    public UIButton _Jing_Tong_btn;
    public UIButton _Qiang_Du_btn;
    public UIButton _Ren_Xing_btn;

    /// <summary>
    /// 返回
    /// </summary>
    public UIButton _BackButton;

    /// <summary>
    /// 当前选择的属性 0,力量 1,智力 2,物伤 3,法伤 4,精准 5,暴击 6,速度 7,续航 8,护甲 9,抗性 10,闪避 11,精通 12,强度 13,韧性
    /// </summary>
    public int cuttentSelectAttribute = 0;

    // 状态机
    private StateMachine<LookUserAttribute> m_pStateMachine;

	void Start () {
        // 状态机初始化
        m_pStateMachine = new StateMachine<LookUserAttribute>(this);
        // The ID is set before the entity is registered with EntityManager.
        this.SetID(617);
        // 状态类初始化
        m_pStateMachine.SetGlobalStateState(LookUserAttribute_Global.Instance());
        m_pStateMachine.SetCurrentState(LookUserAttribute_Idle.Instance());
        //状态注册
        EntityManager.Instance().RegisterEntity(this);
        initDelegate();
	}

    //初始化所有托管代理
    public void initDelegate()
    {
        // Every attribute button shares buttonDelegate, and only the Data value tells them apart.
        // Each value must match a case number in ViewUpdateLookUserAttribute, or that button shows
        // an empty list.
        _Li_Liang_btn.SetValueChangedDelegate(buttonDelegate);
        _Li_Liang_btn.Data = 0;

        _Zhi_Li_btn.SetValueChangedDelegate(buttonDelegate);
        _Zhi_Li_btn.Data = 1;

        _Wu_Shang_btn.SetValueChangedDelegate(buttonDelegate);
        _Wu_Shang_btn.Data = 2;

        _Fa_Shang_btn.SetValueChangedDelegate(buttonDelegate);
        _Fa_Shang_btn.Data = 3;

        _Jing_Zhun_btn.SetValueChangedDelegate(buttonDelegate);
        _Jing_Zhun_btn.Data = 4;

        _Bao_Ji_btn.SetValueChangedDelegate(buttonDelegate);
        _Bao_Ji_btn.Data = 5;

        _Su_Du_btn.SetValueChangedDelegate(buttonDelegate);
        _Su_Du_btn.Data = 6;

        _Xu_Hang_btn.SetValueChangedDelegate(buttonDelegate);
        _Xu_Hang_btn.Data = 7;

        _Hu_Jia_btn.SetValueChangedDelegate(buttonDelegate);
        _Hu_Jia_btn.Data = 8;

        _Kang_Xing_btn.SetValueChangedDelegate(buttonDelegate);
        _Kang_Xing_btn.Data = 9;

        _Shan_Bi_btn.SetValueChangedDelegate(buttonDelegate);
        _Shan_Bi_btn.Data = 10;

        _Jing_Tong_btn.SetValueChangedDelegate(buttonDelegate);
        _Jing_Tong_btn.Data = 11;

        _Qiang_Du_btn.SetValueChangedDelegate(buttonDelegate);
        _Qiang_Du_btn.Data = 12;

        _Ren_Xing_btn.SetValueChangedDelegate(buttonDelegate);
        _Ren_Xing_btn.Data = 13;

        // Back has its own delegate and no Data index.
        _BackButton.SetValueChangedDelegate(backButtonDelegate);
    }

    /// <summary>
    /// 返回按钮托管代理
    /// </summary>
    public void backButtonDelegate(IUIObject obj)
    {
        // Back only dismisses panel 56; cuttentSelectAttribute keeps its last value, so the next
        // refresh still shows that attribute.
        initBackNaviGationArray();
    }

    /// <summary>
    /// 公共的点击托管代理
    /// </summary>
    public void buttonDelegate(IUIObject obj)
    {
        UIButton btn = (UIButton)obj;
        // The cast holds because initDelegate binds this delegate only to UIButtons; the press
        // animation plays on the button's own object.
        GameTools.DoAnimation(btn.gameObject, 1, 0);
        // Data was stored as an int in initDelegate, so unboxing to int works. The index is stored
        // before initNavigationArray runs.
        cuttentSelectAttribute = (int)obj.Data;
        initNavigationArray();
    }

    /// <summary>
    /// 界面刷新 面板导航
    /// </summary>
    public void ViewUpdateLookUserAttribute()
    {
        // The list is cleared first, so each refresh shows a single item. An index outside 0–13
        // matches no case and leaves the list empty.
        _setContinat.clearListFalse();
        switch (cuttentSelectAttribute)
        {
            case 0:
                updateLiliang();
                break;
            case 1:
                updateZhiLi();
                break;
            case 2:
                updateWuShang();
                break;
            case 3:
                updateFaShang();
                break;
            case 4:
                updateJingZhun();
                break;
            case 5:
                updateBaoJi();
                break;
            case 6:
                updateSuDu();
                break;
            case 7:
                updateXuHang();
                break;
            case 8:
                updateHuJiA();
                break;
            case 9:
                updateKangXing();
                break;
            case 10:
                updateShanBi();
                break;
            case 11:
                updateJingTong();
                break;
            case 12:
                updateQiangDu();
                break;
            case 13:
                updateRenXing();
                break;
        }
    }

    /// <summary>
    /// Empty: nothing is stored or drawn.
    /// </summary>
    public void ViewUpdateLookUserAttributeSave()
    {
    }

    /// <summary>
    /// 力量界面
    /// </summary>
    public void updateLiliang()
    {
        // Each update method resets the shared _UIListItem text before appending, so text from a
        // previously viewed attribute never carries over.
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]力量可以增加物理攻击,和物理技能伤害.\n\n";
        float wPhysicalDamage = GameDatas.tServerUserData.c_gr_attribute.PhysicalDamage;
        float wStenth = GameDatas.tServerUserData.c_gr_attribute.Stenth;
        // Both numbers are shown as stored; this page does not derive damage from strength itself.
        _UIListItem.Text += "[#9a5624]" + wStenth + " 点力量增加了 " + wPhysicalDamage + " 点武器伤害";
        // AddItem receives the same _UIListItem object on every refresh.
        _setContinat.list.AddItem(_UIListItem);
    }
    /// <summary>
    /// 智力界面
    /// </summary>
    public void updateZhiLi()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]智力可以增加魔法技能的伤害.\n\n";
        float wMagicHurt = GameDatas.tServerUserData.c_gr_attribute.MagicHurt;
        float wBrains = GameDatas.tServerUserData.c_gr_attribute.Brains;
        _UIListItem.Text += "[#9a5624]" + wBrains + " 点智力增加了 " + wMagicHurt + " 点法术伤害";
        _setContinat.list.AddItem(_UIListItem);
    }
    /// <summary>
    /// 物伤界面
    /// </summary>
    public void updateWuShang()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]主要依靠武器属性提上,力量也将转化为一定量的物理伤害,武器速度代表每几回合释放一次物理攻击,一般根据武器装备的速度来决定.\n\n";
        float wPhysicalDamage = GameDatas.tServerUserData.c_gr_attribute.PhysicalDamage;
        //武器没有装备
        int wMinDamage = 0;
        int wMaxDamage = 0;
        int wSpeed = 0;
        // Slot 0 of c_gr_iteminf is read as the weapon. An item id of 0 takes the first branch,
        // which shows the character's own damage range and Speel value.
        int temp = (int)GameDatas.tServerUserData.c_gr_iteminf[0].dwItemId;
        if (temp == 0)
        {
            _UIListItem.Text += "[#9a5624]力量增加的物理伤害 " + GameDatas.tServerUserData.c_gr_attribute.PhysicalDamage + "\n";
            _UIListItem.Text += "[#9a5624]基础物理伤害 " + GameDatas.tServerUserData.c_gr_attribute.MinDamage + "-" + GameDatas.tServerUserData.c_gr_attribute.MaxDamage + "\n";
            _UIListItem.Text += "[#9a5624]武器速度 " + (int)GameDatas.tServerUserData.c_gr_attribute.Speel + "\n";
        }
        else
        {
            _UIListItem.Text += "[#9a5624]力量增加的物理伤害 " + wPhysicalDamage + "\n";
            // The equipped item id is placed in the query and looked up in DT_EqpmntInf.
            string sql = "SELECT  MinDamage,MaxDamage,Speed FROM DT_EqpmntInf WHERE ID='" + temp + "'";
            SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(sql);
            // If several rows match, the last one read wins. If none match, the range and speed
            // stay 0 and show as 0-0.
            while (reader.Read())
            {
                wMinDamage = reader.GetInt32(reader.GetOrdinal("MinDamage"));
                wMaxDamage = reader.GetInt32(reader.GetOrdinal("MaxDamage"));
                wSpeed = reader.GetInt32(reader.GetOrdinal("Speed"));
            }
            _UIListItem.Text += "[#9a5624]武器增加的物理伤害 " + wMinDamage + "-" + wMaxDamage + "\n";
            // A weapon speed of exactly 100 is left out of the text; any other value, such as 80,
            // is shown.
            if (wSpeed != 100)
            {
                //如果速度不等于100再显示
                _UIListItem.Text += "[#9a5624]武器速度 " + wSpeed + "\n";
            }
        }

        _setContinat.list.AddItem(_UIListItem);
    }
    /// <summary>
    /// 法伤界面
    /// </summary>
    public void updateFaShang()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]法伤根据智力转化而来,增加法术技能实际造成的伤害.\n\n";
        float wMagicHurt = GameDatas.tServerUserData.c_gr_attribute.MagicHurt;
        float wIceHurt = GameDatas.tServerUserData.c_gr_attribute.IceHurt;
        float wFireHurt = GameDatas.tServerUserData.c_gr_attribute.FireHurt;
        float wWindHurt = GameDatas.tServerUserData.c_gr_attribute.WindHurt;
        float wSoilHurt = GameDatas.tServerUserData.c_gr_attribute.SoilHurt;
        // Each element line adds general magic damage to that element's own bonus, then truncates
        // with the int cast: ice 12.7 plus magic 30.6 shows 43.
        _UIListItem.Text += "[#9a5624]冰系伤害增加 " + (int)(wIceHurt + wMagicHurt) + "\n";
        _UIListItem.Text += "[#9a5624]火系伤害增加 " + (int)(wFireHurt + wMagicHurt) + "\n";
        _UIListItem.Text += "[#9a5624]风系伤害增加 " + (int)(wWindHurt + wMagicHurt) + "\n";
        _UIListItem.Text += "[#9a5624]地系伤害增加 " + (int)(wSoilHurt + wMagicHurt) + "\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //精准界面
    public void updateJingZhun()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]增加技能击中目标的几率,等级差越大命中与否的差距就越大.\n\n";
        float wTarger = GameDatas.tServerUserData.c_gr_attribute.Target;
        // The miss chance is (1 - Target × 0.0002) × 100, rounded to two decimals by formatting
        // and parsing back. Target 1000 gives 80. At Target 5000 or more the result is 0 or below
        // and shows as 0.00.
        float temp = float.Parse(((1f - wTarger * 0.0002f) * 100f).ToString("0.00"));
        string misRate = string.Empty;
        if (temp <= 0)
        {
            misRate = "0.00";
        }
        else
        {
            // float.ToString drops trailing zeros, so 80 prints as "80", while the clamped case
            // prints "0.00".
            misRate = temp.ToString();
        }

        _UIListItem.Text += "[#9a5624]相同等级未命中率 " + misRate + "%\n";

        // The higher-level lines add a fixed 3, 6 and 9 points, and the BOSS line adds 11. With
        // Target 1000 they show 83, 86, 89 and 91, each clamped at zero the same way.
        float temp1 = float.Parse(((1f - wTarger * 0.0002f + 0.03f) * 100f).ToString("0.00"));
        string temp1Str = string.Empty;
        if (temp1 <= 0)
        {
            temp1Str = "0.00";
        }
        else
        {
            temp1Str = temp1.ToString();
        }
        _UIListItem.Text += "[#9a5624]高一级未命中率   " + temp1Str + "%\n";

        float temp2 = float.Parse(((1f - wTarger * 0.0002f + 0.06f) * 100f).ToString("0.00"));
        string temp2Str = string.Empty;
        if (temp2 <= 0)
        {
            temp2Str = "0.00";
        }
        else
        {
            temp2Str = temp2.ToString();
        }
        _UIListItem.Text += "[#9a5624]高二级未命中率   " + temp2Str + "%\n";

        float temp3 = float.Parse(((1f - wTarger * 0.0002f + 0.09f) * 100f).ToString("0.00"));
        string temp3Str = string.Empty;
        if (temp3 <= 0)
        {
            temp3Str = "0.00";
        }
        else
        {
            temp3Str = temp3.ToString();
        }
        _UIListItem.Text += "[#9a5624]高三级未命中率   " + temp3Str + "%\n";

        float temp4 = float.Parse(((1f - wTarger * 0.0002f + 0.11f) * 100f).ToString("0.00"));
        string temp4Str = string.Empty;
        if (temp4 <= 0)
        {
            temp4Str = "0.00";
        }
        else
        {
            temp4Str = temp4.ToString();
        }
        _UIListItem.Text += "[#9a5624]BOSS级未命中率\t " + temp4Str + "%\n";

        _setContinat.list.AddItem(_UIListItem);
    }
    //暴击界面
    public void updateBaoJi()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]暴击是提升所有技能产生双倍伤害的属性.\n\n";
        float wCritical = GameDatas.tServerUserData.c_gr_attribute.Critical;
        // The 5% base rate is fixed text, not read from data.
        _UIListItem.Text += "[#9a5624]角色基础暴击率为5%\n";
        _UIListItem.Text += "[#9a5624]装备以及宝石提供的暴击加成:\n";
        float _baseCriticalEx = GameDatas.tServerUserData.c_gr_attribute._baseCriticalEx;
        // Each point of _baseCriticalEx shows as 0.03%, computed in double because 0.03 is a
        // double literal: 10 points gives 0.30%.
        _UIListItem.Text += "[#9a5624]" + _baseCriticalEx + "可以增加暴击率" + (_baseCriticalEx * 0.03).ToString("0.00") + "%\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //速度界面
    public void updateSuDu()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]敏捷越高战斗中优先释放技能.\n\n";
        float wAgile = GameDatas.tServerUserData.c_gr_attribute.Agile;
        _UIListItem.Text += "[#9a5624]角色敏捷值 " + wAgile + "\n";
        // Speed and endurance pages show only the raw value, with no derived percentage.
        _setContinat.list.AddItem(_UIListItem);
    }
    //续航界面
    public void updateXuHang()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]战斗中续航值越高,回合末期为你回复的法力值越多.\n\n";
        float wEndurance = GameDatas.tServerUserData.c_gr_attribute.Endurance;
        _UIListItem.Text += "[#9a5624]角色续航值" + wEndurance + "\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //护甲界面
    public void updateHuJiA()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]更多的护甲会大幅减免你受到的物理性伤害.\n\n";
        float wArmor = GameDatas.tServerUserData.c_gr_attribute.Armor;
        // Armor reduction is armor / (armor + 1500): 500 armor gives 500 / 2000 = 25.00%. For
        // positive armor it rises toward, but never reaches, 100%.
        float tepm3 = wArmor / (wArmor + 1500);
        _UIListItem.Text += "[#9a5624]" + wArmor + " 护甲值  减免所受到的物理伤害 " + (tepm3 * 100).ToString("0.00") + "%\n";

        _setContinat.list.AddItem(_UIListItem);
    }
    //抗性界面
    public void updateKangXing()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]分为地,火,水,风四系抗性,每种抗性对应减免你所受到的该系伤害.\n\n";
        string temp = string.Empty; string temp2 = string.Empty;
        float wIceResistance = GameDatas.tServerUserData.c_gr_attribute.IceResistance;
        // Each resistance point gives 0.014% dodge and 0.03% reduction, with no cap: 50 ice
        // resistance shows 0.70% and 1.50%. The other three elements repeat the same two factors.
        temp = (wIceResistance * 0.014f).ToString("0.00") + "%";
        temp2 = (wIceResistance * 0.03f).ToString("0.00") + "%";
        _UIListItem.Text += "[#9a5624]冰系 " + wIceResistance + "  躲闪几率 " + temp + " 伤害减免 " + temp2 + "\n";

        float wFireResistance = GameDatas.tServerUserData.c_gr_attribute.FireResistance;
        temp = (wFireResistance * 0.014f).ToString("0.00") + "%";
        temp2 = (wFireResistance * 0.03f).ToString("0.00") + "%";
        _UIListItem.Text += "[#9a5624]火系 " + wFireResistance + " 躲闪几率 " + temp + " 伤害减免 " + temp2 + "\n";

        float wWindResistance = GameDatas.tServerUserData.c_gr_attribute.WindResistance;
        temp = (wWindResistance * 0.014f).ToString("0.00") + "%";
        temp2 = (wWindResistance * 0.03f).ToString("0.00") + "%";
        _UIListItem.Text += "[#9a5624]风系 " + wWindResistance + " 躲闪几率 " + temp + " 伤害减免 " + temp2 + "\n";

        float wSoilResistance = GameDatas.tServerUserData.c_gr_attribute.SoilResistance;
        temp = (wSoilResistance * 0.014f).ToString("0.00") + "%";
        temp2 = (wSoilResistance * 0.03f).ToString("0.00") + "%";
        _UIListItem.Text += "[#9a5624]地系 " + wSoilResistance + " 躲闪几率 " + temp + " 伤害减免 " + temp2 + "\n";

        _setContinat.list.AddItem(_UIListItem);
    }
    //闪避界面
    public void updateShanBi()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]闪避可以增加你的躲闪物理攻击几率.\n\n";
        float wDodge = GameDatas.tServerUserData.c_gr_attribute.Dodge;
        // Dodge adds 0.02% per point on top of a fixed 5%: 100 dodge shows 7.00%.
        float temp = GameDatas.tServerUserData.c_gr_attribute.Dodge * 0.02f + 5;
        _UIListItem.Text += "[#9a5624]" + wDodge + " 闪避值能提供 " + temp.ToString("0.00") + "%\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //精通界面
    public void updateJingTong()
    {
        _UIListItem.Text = string.Empty;
        // This attribute shows only fixed text, with no numbers.
        _UIListItem.Text += "[#9a5624]根据天赋的不同,相同的精通值对技能的影响也不同,请在天赋技能中查看.\n\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //强度界面
    public void updateQiangDu()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]在PVP对战中,增加你所造成的所有伤害和治疗效果.\n\n";
        float wStrength = GameDatas.tServerUserData.c_gr_attribute.Strength;
        // Strength and tenacity use the same curve, value / (value + 600): 600 points gives
        // 50.00%, and 200 gives 25.00%.
        float temp = wStrength / (wStrength + 600);
        _UIListItem.Text += "[#9a5624]" + wStrength + " 强度值  在PVP战斗中对敌人造成的伤害及对友方的治疗效果提高 " + (temp * 100).ToString("0.00") + "%\n";
        _setContinat.list.AddItem(_UIListItem);
    }
    //韧性界面
    public void updateRenXing()
    {
        _UIListItem.Text = string.Empty;
        _UIListItem.Text += "[#9a5624]在PVP对战中,减免你所受到的所有伤害.\n\n";
        float wTenacity = GameDatas.tServerUserData.c_gr_attribute.Tenacity;
        // This is the same 600-based curve as strength, applied to damage taken in PVP.
        float temp = wTenacity / (wTenacity + 600);
        _UIListItem.Text += "[#9a5624]" + wTenacity + " 韧性值  在PVP战斗中受到敌方伤害减免 " + (temp * 100).ToString("0.00") + "%\n";
        _setContinat.list.AddItem(_UIListItem);
    }

    /// <summary>
    /// 初始化导航叠加配置
    /// </summary>
    public void initNavigationArray()
    {
        // Panel 56 is brought in through PRVIEWBUTTON. Before that, UpdataViewItem sends
        // LOOKATTRIBUTEDETAIL for the same panel id, so the update request goes out first.
        BringInPkg = new int[] { 56 };
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);

        //更新界面显示的信息
        UpdataViewItem(NAVIGATION_MESSAGE.LOOKATTRIBUTEDETAIL, new int[] { 56 });
        ViewNavigation(NAVIGATION_MESSAGE.PRVIEWBUTTON, _BringIn);
    }

    /// <summary>
    /// 返回导航叠加配置
    /// </summary>
    public void initBackNaviGationArray()
    {
        // Mirrors initNavigationArray: the same panel 56 is dismissed through BACKBUTTON, with no
        // bring-in.
        DissMissPkg = new int[] { 56 };
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        ViewNavigation(NAVIGATION_MESSAGE.BACKBUTTON, _DissMiss);
    }

	/// <summary>
    /// 状态机状态
    /// </summary>
    private void Update()
    {
        // The state machine is created in Start, so Start must run before the first Update.
        m_pStateMachine.SMUpdate();
    }
    public override bool HandleMessage(Telegram telegram)
    {
        // Telegrams go straight to the state machine, and its result is returned unchanged.
        return m_pStateMachine.HandleMessage(telegram);
    }
    

}
