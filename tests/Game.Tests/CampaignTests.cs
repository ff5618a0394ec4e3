// The campaign (Zhengzhan 230, every request main 230): the chapters (ZZDa 232), a chapter's stages and the hero's
// status (ZZXiao 233), a stage's info and attack (JinGongLue 236), a team stage's description (FuBenMiaoShu 238), the
// recorded clears and a replay (Gonglue 243), the territory battle (赤壁), buying stamina and arena tries, the refusals.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CampaignTests
{
    // Game data: chapters 1 and 2; chapter 1's stages 101 (single, energy 4, drops the sword at 25%) and 102 (a team
    // stage, drops the sword and the bow); the two items, a skill, a talent, the player's city 3 (country 2) and the
    // territory battle's city 15; the prices of 50 stamina (16: 20 gold) and ten arena tries (18: 500 gold).
    static readonly string[] Rows = {
        "11 tagData_DungdeonInfo dwId=1 szName=\"Turbans\" szDescription=\"Rebels rise\"", "11 tagData_DungdeonInfo dwId=2 szName=\"Hulao\"",
        "12 tagData_StageInfo dwId=101 szName=\"Camp\" cbEnergy=4 cbDropChance=25 equipmentInfo=hex:0000f501 dwDuplicateID=1",
        "12 tagData_StageInfo dwId=102 szName=\"Fort\" cbType=1 szInformation=\"Zhang Jiao waits\" equipmentInfo=hex:f5010000f601 dwDuplicateID=1",
        "5 tagData_ItemInfo dwId=501 szName=\"Sword\" cbLevel=12", "5 tagData_ItemInfo dwId=502 szName=\"Bow\" cbType=5",
        "8 tagData_SkillInfo cbSkillId=7 szSkillName=\"Slash\" cbSkillLevel=3", "7 tagData_TalentInfo cbTalentId=2 szTalentName=\"Rage\"",
        "24 tagData_WorldInfo dwID=3 dwLevel=1 dwCountryID=2", "24 tagData_WorldInfo dwID=15 dwLevel=1",
        "27 tagData_UseGold Id=16 Num=20", "27 tagData_UseGold Id=18 Num=500" };

    // The chapters (two open) and chapter 1's stars (3 and 2) with the hero's status (1 of 100 HP, skill 7 equipped).
    const string Campaign = "on 230 14\n 230 130 CDM_GR_WPLV history=2\n"
        + "on 230 15 XiaoID xiaoId=1\n 230 131 hex 0302\n 230 145 CMD_GR_HPMPNeedInfo tophp=100 hp=1 topmp=50 mp=25 skill1=7\n";

    // In the City (main level 20, in city 3) with this much gold, the game data above, chapter 1's stars and these replies.
    static World City(int golds, string replies, string stars = "0302")
    {
        World w = new World(World.CityReplies("normalMission.cbMainJobLine=70 buildingInfo.cbMainLevel=20 cbCityNumber=3 dwStaminaPoints=7 cbTalentId=2 dwGolds=" + golds, Rows)
            + Campaign.Replace("hex 0302", "hex " + stars) + replies);
        w.EnterCity();
        return w;
    }

    // Opens the campaign and chapter 1 (its button pressed twice: chosen, then entered), then the stage given (101, 102).
    static World Stage(int stage, string replies, int golds = 300)
    {
        World w = City(golds, replies);
        w.Press("zhengZhang", "ZZDa/itemButtons0", "ZZDa/itemButtons0");
        Shows(w, "panel: _ZhengZhan_Xiao_Panel", "itemNameText0: Camp");
        if (stage > 0) w.Press("ZZXiao/itemButtons" + (stage - 101));
        return w;
    }

    // Waits until the texts are shown and the screen is unlocked; what is shown then.
    static string Shows(World w, params string[] texts)
    {
        w.Until(() => texts.All(t => w.player.Show().Contains(t + "\n")) && !w.player.Show().Contains("(locked)"));
        return w.player.Show();
    }

    // The requests sent on main 230: "sub:body" each.
    static string Sent(World w)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == 230).Select(p => p.sub + ":" + Convert.ToHexString(p.body)));
    }

    [Fact]
    public void TheCampaignListsTheOpenChaptersAndAChapterItsStagesWithTheirStarsAndTheHerosStatus()
    {
        using World w = City(300, "");
        w.Press("zhengZhang");
        string shown = Shows(w, "panel: _ZhengZhan_Da_Panel", "itemNameText0: Turbans", "itemNameText1: Hulao");
        Assert.Contains("panel: _ZhengZhan_BG_Panel\n", shown);
        w.Press("ZZDa/itemButtons0");
        Shows(w, "_rightText: Rebels rise");
        w.Press("ZZDa/itemButtons0");
        shown = Shows(w, "panel: _ZhengZhan_Xiao_Panel", "itemNameText0: Camp", "itemNameText1: Fort", "dialog: 剩余血量为1,请及时补充粮食.");
        Assert.Contains("hpvalue: 1 / 100\nmpvalue: 25 / 50\njineng1: 技能1 : Slash(lv3)\njineng2: 技能2 : 未装备技能\n", shown);
        Assert.Contains("jingli: 精力 : 7\ntianfu: 天赋 : Rage\n", shown);
        GuanKaItem row = w.Find<ZZXiao>().secondlist.GetItem(0).gameObject.GetComponent<GuanKaItem>();
        Assert.Equal(new[] { 0.6f, 0.4f }, row.xingji_shows.Take(2).Select(s => s.Value));
        Assert.Equal("14: 15:01000000", Sent(w));
    }

    [Fact]
    public void AStageShowsItsEnergyReputationAndDropAndItsAttackGoesOutAndTheFightStreamReachesTheFightSide()
    {
        using World w = Stage(101, "on 230 1\n 230 100 hex 0a0b0c\n 230 112 SANDRESULT winner=1 popularity=3\n");
        Shows(w, "fubenInfo: 获得能量 : 4\n获得声望 : 0\n获得物品 : 各职业武器(Gs12)(小概率)");
        w.Press("jingong");
        Shows(w, "panel: _View_Fight_Panel");
        Assert.EndsWith("1:65000000", Sent(w));
        Assert.Equal(WarType.Single, Zhengzhan.warType);
        Assert.Equal("0A0B0C", Convert.ToHexString((byte[])FightFactoryMgr.dataBuffer[0]));
        Assert.Equal(3u, FightFactoryMgr.sandResult.popularity);
    }

    // A third star with no stage row of the game data behind its button: the stage reads no energy and no drop.
    [Fact]
    public void AStageWithNoRowShowsNoDrop()
    {
        using World w = City(300, "", "030201");
        w.Press("zhengZhang", "ZZDa/itemButtons0", "ZZDa/itemButtons0", "ZZXiao/itemButtons2");
        Shows(w, "fubenInfo: 获得能量 : 0\n获得声望 : 0\n获得物品 : 无");
    }

    [Fact]
    public void ATeamStageShowsTheDungeonsDescriptionAndTheBackButtonStepsToTheStagesAndTheChaptersAndCloseLeaves()
    {
        using World w = Stage(102, "");
        Shows(w, "fubenInfo: 获得能量 : 0\n获得声望 : 0\n获得物品 : 大量宝贝(极小概率)");
        w.Press("jingong");
        string shown = Shows(w, "fubenmsText: Zhang Jiao waits", "diaoluoText: Sword", "diaoluoText: Bow");
        Assert.Equal("_View_ZhengZhan/_view_guanka/87", w.Find<FuBenMiaoShu>().fubenPicture.renderer.material.mainTexture.name);
        Assert.Equal(WarType.More, Zhengzhan.warType);
        Assert.EndsWith("13:66000000", Sent(w));
        w.Press("_helpZhengZhan");
        Shows(w, "panel: _ZhengZhan_Xiao_Panel");
        Assert.EndsWith("13:66000000 15:01000000", Sent(w));
        w.Press("_helpZhengZhan");
        Shows(w, "panel: _ZhengZhan_Da_Panel");
        Assert.EndsWith("15:01000000 14:", Sent(w));
        w.Press("_closeZhengZhan");
        w.Until(() => !w.player.Show().Contains("panel: _ZhengZhan"));
    }

    // A recorded clear: player id, name and date, as the server packs them one after another.
    static string Clear(uint pid, string name, int day)
    {
        byte[] n = new byte[32];
        System.Text.Encoding.Unicode.GetBytes(name).CopyTo(n, 0);
        return Convert.ToHexString(GameTools.StructToBytes(new DB_GR_BACK_StrategyRT_MSG { dwPid = pid, szPlayerName = n, wyear = 2015, cbmonth = 6, cbday = (byte)day }));
    }

    [Fact]
    public void AStagesRecordedClearsListUpToFourAndBackLeavesThemAndOneReplays()
    {
        string clears = "on 230 7\n 230 138 hex " + Clear(11, "Ann", 1) + Clear(12, "Bob", 2) + Clear(13, "Cy", 3) + Clear(14, "Dee", 4) + Clear(15, "Eve", 5) + "\n";
        using World w = Stage(101, clears + "on 230 19\n 230 100 hex 01\n 230 112 SANDRESULT winner=1\n");
        w.Press("gonglue");
        string shown = Shows(w, "panel: _ZhengZhan_GongLue_Panel", "TextName: Ann", "date: 2015 / 6 / 1", "TextName: Dee");
        Assert.DoesNotContain("Eve", shown);
        w.Press("Gonglue/backBtn");
        shown = Shows(w, "panel: _JinGong_GongLue_Panel");
        Assert.DoesNotContain("Ann", shown);
        w.Press("gonglue");
        Shows(w, "TextName: Bob");
        w.Press("seegonglueBtn 2");
        shown = Shows(w, "panel: _View_Fight_Panel");
        Assert.DoesNotContain("Bob", shown);
        Assert.EndsWith("7:65000000 7:65000000 19:0C000000", Sent(w));
        Assert.Equal(WarType.SeeGongLue, Zhengzhan.warType);
    }

    // The territory battle: no owner yet, 100 seconds to go; a join and a quit.
    const string ChiBi = "on 230 10\n 230 125 CMD_GR_ChibiTime dwTimeCount=100\non 230 11\n 230 124\non 230 12\n 230 126\n";

    [Fact]
    public void TheTerritoryBattleCountsDownAndIsJoinedAndQuit()
    {
        using World w = City(300, ChiBi);
        w.Press("_Word_Btn", "_WordCityBtns14");
        Shows(w, "panel: ChiBiPanel", "_ChiBiText: 自古以来兵家必争之地,诸多宝藏埋藏于此,决战吧!英雄们!", "_ChiBiTimeInfo: 加入赤壁倒计时", "_ChiBiTimeText: 00:01:39");
        Assert.True(w.Find<Zhengzhan>()._JoinBattleButton.gameObject.active);
        w.Press("_JoinBattleButton");
        Shows(w, "dialog: 加入赤壁团战成功!", "_ChiBiTimeInfo: 退出赤壁倒计时");
        Assert.False(w.Find<Zhengzhan>()._JoinBattleButton.gameObject.active);
        w.Press("_QuitBattleButton");
        Shows(w, "dialog: 离开赤壁团战成功!", "_ChiBiTimeInfo: 加入赤壁倒计时");
        Assert.Equal("10: 11: 12:", Sent(w));
    }

    [Fact]
    public void TheTerritoryBattleHeldByTheOwnCountryIsEnteredAndAnothersTellsWhoHoldsIt()
    {
        using World w = City(300, "on 230 10\n 230 125 CMD_GR_ChibiTime cbOwner=2 dwTimeCount=100\non 230 15 XiaoID xiaoId=23\n 230 131 hex 03\n");
        w.Press("_Word_Btn", "_WordCityBtns14");
        Shows(w, "_ChiBiTimeInfo: 赤壁副本关闭时间");
        w.Press("_JoinChiBiButton");
        Shows(w, "panel: _ZhengZhan_Xiao_Panel");
        Assert.Equal("10: 15:17000000", Sent(w));
        // the player now in city 15, of no country: the battle is another's
        GameDatas.tServerUserData.c_gr_l.cbCityNumber = 15;
        w.Press("_WordCityBtns14");
        Shows(w, "_ChiBiText: 当前属于蜀国!", "_ChiBiTimeInfo: 下次赤壁之战倒计时");
    }

    [Fact]
    public void AnAttackWithTooLittleStaminaOffersFiftyForGoldAndTheBuyAddsThem()
    {
        using World w = Stage(101, "on 230 1\n 230 114\non 230 36\n 230 175\n");
        w.Press("jingong");
        Shows(w, "dialog: 您的精力不足,请稍等片刻再进攻!", "_DiaText: 购买(50)精力,花费20金币,确认购买码?", "panel: _ShowDialoguePnael");
        w.Press("UiViewRoot/_EnterButton");
        Shows(w, "dialog: 购买成功,获得精力50", "_vigor_Num: 57", "_gold_Num: 280");
        Assert.EndsWith("1:65000000 36:", Sent(w));
    }

    [Fact]
    public void ArenaTriesUsedUpOfferTenForGoldAndTooLittleGoldBuysNone()
    {
        using World w = Stage(101, "on 230 1\n 230 137\n");
        w.Press("jingong");
        Shows(w, "dialog: 今日竞技场挑战次数已耗尽!", "_DiaText: 购买竞技场次数(10次),花费500金币,确认购买码?");
        w.Press("UiViewRoot/_EnterButton");
        Shows(w, "dialog: 金币不足,请充值");
        Assert.EndsWith("1:65000000", Sent(w));
    }

    [Fact]
    public void ArenaTriesBoughtCostTheirGold()
    {
        using World w = Stage(101, "on 230 1\n 230 137\non 230 37\n 230 176\n", 600);
        w.Press("jingong");
        Shows(w, "_DiaText: 购买竞技场次数(10次),花费500金币,确认购买码?");
        w.Press("UiViewRoot/_EnterButton");
        Shows(w, "dialog: 购买竞技场次数,获得次数10", "_gold_Num: 100");
        Assert.EndsWith("1:65000000 37:", Sent(w));
    }

    [Fact]
    public void ARefusedAttackAndARefusedJoinShowWhyAndUnlock()
    {
        using World w = Stage(101, "on 230 1\n 230 113\non 230 10\n 230 125 CMD_GR_ChibiTime dwTimeCount=100\non 230 11\n 230 122\n");
        w.Press("jingong");
        Shows(w, "dialog: 关卡未开启!");
        w.Press("_Word_Btn", "_WordCityBtns14", "_JoinBattleButton");
        Shows(w, "dialog: 您的等级官邸不足无法加入赤壁团战!", "_ChiBiTimeInfo: 加入赤壁倒计时");
        Assert.False(w.Find<Zhengzhan>().IsJoinSucess);
    }
}
