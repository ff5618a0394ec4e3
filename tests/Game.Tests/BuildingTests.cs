// The building screen (BuildingLevelUp, entity 16): the seven buildings and their upgrade, the world map, a city's
// plot pages, another player's details, moving the city and a challenge.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own World from the log-in fields, the game-data rows and the Answers, then
/// drives the screen by pressing controls and checks what the player is shown, the packets sent and
/// the static GameDatas.tServerUserData that the replies update.
/// </summary>
public class BuildingTests
{
    // A player in city 3 whose task line opens everything; each building one level short of the next row below.
    const string Logon = "dwSilvers=5000 dwLevel=13 cbCityNumber=3 normalMission.cbMainJobLine=20 buildingInfo.cbMainLevel=15 buildingInfo.cbTreasuryLevel=3"
        + " buildingInfo.cbCollegeLevel=10 buildingInfo.cbArenaLevel=4 buildingInfo.cbShopLevel=5 buildingInfo.cbMarketLevel=6 buildingInfo.cbAltarLevel=7";

    // Game data: the next level of each building (its silver and minutes), the task the next main level needs, an
    // occupation, five cities.
    static readonly string[] Rows = {
        "1 tagData_MissionInfo dwId=9 szName=\"Xu Forest\"", "6 tagData_OccupationInfo cbOccupationId=2 szOccupationName=\"Boxer\"",
        "15 tagData_MainBuildingInfo dwLevel=16 dwSilvers=900 dwCDTime=30 dwTaskID=9",
        "16 tagData_TreasuryInfo dwLevel=4 dwSilvers=120 dwTimeCount=5", "17 tagData_CollegeInfo dwLevel=11 dwSilvers=700 dwCDTime=20",
        "18 tagData_ArenaInfo dwLevel=5 dwSilvers=150 dwCDTime=6", "19 tagData_ShopInfo dwLevel=6 dwSilvers=160 dwCDTime=7",
        "20 tagData_MarketInfo dwLevel=7 dwCostSilvers=170 dwCDTime=8", "21 tagData_AltarInfo dwLevel=8 dwSilvers=180 dwTimeCount=9",
        "24 tagData_WorldInfo dwID=1 dwLevel=0", "24 tagData_WorldInfo dwID=3 dwLevel=10 dwCountryID=1", "24 tagData_WorldInfo dwID=5 dwLevel=11 dwCountryID=1",
        "24 tagData_WorldInfo dwID=4 dwLevel=12 dwCountryID=1", "24 tagData_WorldInfo dwID=7 dwLevel=21 dwCountryID=2" };

    // The building screen's requests: upgrades (residence done, treasury refused for its task, college's queue full),
    // city 5's two plot pages, player 77's details, moves to city 5 (done) and 4 (refused), a challenge's report and the
    // build queue's timers.
    const string Answers = "on 16 1 CMD_GR_BuildingUp dwBuildingID=1\n 16 100\n"
        + "on 16 1 CMD_GR_BuildingUp dwBuildingID=2\n 16 101 CMD_GR_BuildingError dwErrorID=11\n"
        + "on 16 1 CMD_GR_BuildingUp dwBuildingID=3\n 16 101 CMD_GR_BuildingError dwErrorID=2\n"
        + "on 16 2 CMD_GR_BuildingArea dwCityNumber=5 dwCityPage=0\n"
        + " 16 102 CMD_GR_BuildingAreaInfo dwUserID=77 wCityPos=5 dwLevel=20 bOccid=2 bCanBeAtk=1 dwCount=45 szPlayerName=\"bob\"\n"
        + " 16 102 CMD_GR_BuildingAreaInfo dwUserID=78 wCityPos=12 dwLevel=3 bOccid=1 dwCount=20 szPlayerName=\"amy\"\n 16 108\n"
        + "on 16 2 CMD_GR_BuildingArea dwCityNumber=5 dwCityPage=1\n"
        + " 16 102 CMD_GR_BuildingAreaInfo dwUserID=79 wCityPos=21 dwLevel=40 bOccid=3 bCanBeAtk=1 dwCount=200 szPlayerName=\"cat\"\n 16 108\n"
        + "on 16 5 CMD_GR_BuildingInfo dwUserID=77\n 16 103 CMD_GR_BuildingUserInfo dwUserID=77 cbOccupation=2 cbCountry=1 dwLevel=20 dwEquipLevel=90\n"
        + "on 16 4 CMD_GR_BuildingMove dwCityNumber=5\n 16 104\non 16 4 CMD_GR_BuildingMove dwCityNumber=4\n 16 105\n"
        + "on 230 8\n 230 112 SANDRESULT winner=1\non 403 1\n 403 100 CMD_GR_CDInfo dwBuildingSock1Time=250 cbBuildQueue=1\n";

    // The log in with these CMD_GR_LogonSuccess fields, a sync of the game-data rows and the answers above; then on
    // into the City.
    static World City(string logon = Logon)
    {
        // The Answers are appended to the City script, so each "on main sub" line answers a
        // request the building screen sends; the fields after the sub pick out which one, e.g. an
        // upgrade of building 1 gets 16/100 and building 2 gets error 11.
        World w = new World(World.CityReplies(logon, Rows) + Answers);
        w.EnterCity();
        return w;
    }

    // Presses each control in turn, a few frames apart, then gives what is shown.
    static string Press(World w, params string[] controls)
    {
        foreach (string c in controls)
        {
            w.player.Do("press " + c);
            // Press does not wait for server replies, only for these frames; tests that need a
            // reply go through Shows, which waits with Until.
            w.player.Frames(6);
        }
        return w.player.Show();
    }

    // The building panel as shown: its level, its upgrade line and its feature buttons.
    static string Building(World w, string button)
    {
        // Keeps the level line, the upgrade line and the button lines, minus the upgrade button
        // (ending 升级) and the "button: " prefix; since && binds tighter than ||, the EndsWith test
        // applies to button lines only.
        return string.Join("|", Press(w, button).Split('\n').Where(l => l.StartsWith("_BuildingLevelText") || l.StartsWith("_Info") || l.StartsWith("button: ") && !l.EndsWith("升级"))
            .Select(l => l.Replace("button: ", "")));
    }

    // Presses the controls, then waits until this line shows (a reply's or the screen's own) and gives what is shown.
    static string Shows(World w, string line, params string[] controls)
    {
        Press(w, controls);
        // Matching the line with its "\n" keeps a shorter text that is a prefix of a longer shown
        // line from ending the wait too soon.
        w.Until(() => w.player.Show().Contains(line + "\n"));
        return w.player.Show();
    }

    // The packets of the building screen (16) and of the challenge (230) the stand-in got.
    static string Sent(World w)
    {
        // Convert.ToHexString writes upper-case hex with no separators, so an upgrade of building
        // 1 reads "16/1:01000000": the id as a four-byte little-endian value.
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == 16 || p.main == 230).Select(p => p.main + "/" + p.sub + ":" + Convert.ToHexString(p.body)));
    }

    [Fact]
    public void EachBuildingShowsItsLevelItsUpgradeCostAndTheFeaturesItsLevelsOpen()
    {
        using World w = City();
        // Each building shows its next level's cost from the Rows, e.g. the residence at Lv15
        // gives Lv16's 900 silver and 30 minutes; the buttons run in the order of the Rows 15 to
        // 21, so _Store shows 商店 and _Shop shows 粮市.
        Assert.Equal(new[] {
            "_BuildingLevelText: Lv15|_Info: 官邸升级到Lv16,需要900银币.消耗30分钟|征税|声望|官职",
            "_BuildingLevelText: Lv3|_Info: 国库升级到Lv4,需要120银币.消耗5分钟",
            "_BuildingLevelText: Lv10|_Info: 试炼谷升级到Lv11,需要700银币.消耗20分钟|技能|天赋|专属",
            "_BuildingLevelText: Lv4|_Info: 竞技场升级到Lv5,需要150银币.消耗6分钟|修炼|个人赛",
            "_BuildingLevelText: Lv5|_Info: 商店升级到Lv6,需要160银币.消耗7分钟|商店",
            "_BuildingLevelText: Lv6|_Info: 市场升级到Lv7,需要170银币.消耗8分钟|粮市",
            "_BuildingLevelText: Lv7|_Info: 魔法矩阵升级到Lv8,需要180银币.消耗9分钟|转换魔法|领取魔法" },
            new[] { "_Residence", "_Exchequer", "_Trials", "_Arena", "_Store", "_Shop", "_Altar" }.Select(b => Building(w, b)));
    }

    [Fact]
    public void AnEarlyPlayerHasFewerBuildingsAndFeaturesAndNoWorldMapYet()
    {
        using World w = City("dwLevel=5 normalMission.cbMainJobLine=8 buildingInfo.cbMainLevel=4");
        // The Rows hold no MainBuildingInfo for level 5, nor college or arena rows for level 1, so
        // cost and minutes read -1.
        Assert.Equal("_BuildingLevelText: Lv4|_Info: 官邸升级到Lv5,需要-1银币.消耗-1分钟|征税|声望", Building(w, "_Residence"));
        Assert.Equal("_BuildingLevelText: Lv0|_Info: 试炼谷升级到Lv1,需要-1银币.消耗-1分钟|技能", Building(w, "_Trials"));
        Assert.Equal("_BuildingLevelText: Lv0|_Info: 竞技场升级到Lv1,需要-1银币.消耗-1分钟|修炼", Building(w, "_Arena"));
        string shown = Press(w, "_Store", "_Shop", "_Altar", "_Word_Btn");
        // The three buildings are absent for this player, so each press only prints "no control"
        // and nothing else is printed.
        Assert.Equal("no control _Store\nno control _Shop\nno control _Altar\n", w.printed.ToString());
        Assert.Contains("dialog: 只有完成搬迁'徐州之林'任务后可进入\n", shown);
        Assert.DoesNotContain("panel: _World_Panel", shown);
        // The map button stays off, and its press gives the task dialog instead of the world
        // panel.
        Assert.False(w.Find<BuildingLevelUp>()._Word_Btn.Value);
    }

    [Fact]
    public void UpgradeSendsTheBuildingAndShowsItsNewLevelAndTheSilverItCost()
    {
        using World w = City();
        // The 16/100 reply carries no fields, so the new level 16 and the 900 silver come from the
        // client's own data: 5000 - 900 leaves 4100.
        string shown = Shows(w, "dialog: 升级官邸成功,当前等级16,消耗900银币!", "_Residence", "_levelUp");
        Assert.Equal("16/1:01000000", Sent(w));
        foreach (string line in new[] { "_ResidenceNum: 16", "_BuildingLevelText: Lv16", "_silver_Num: 4100" })
        {
            Assert.Contains(line + "\n", shown);
        }
        Assert.Equal(16, GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel);
        Assert.DoesNotContain("(locked)", shown);
    }

    [Fact]
    public void ARefusedUpgradeShowsWhy()
    {
        using World w = City();
        // Error 11 names mission 9, the task that the MainBuildingInfo row's dwTaskID points to;
        // error 2, for the college, is the full build queue.
        Shows(w, "dialog: 任务不满足,必须完成Xu Forest主线任务!", "_Exchequer", "_levelUp");
        string shown = Shows(w, "dialog: 建筑可用CD时间已满,请在CD界面清除时间,或者购买更多的建筑列队!", "_Trials", "_levelUp");
        Assert.DoesNotContain("panel: _level_panel", shown);
        // the build queue's timers come in instead
        w.Until(() => w.player.Show().Contains("00:04:1") && !w.player.Show().Contains("(locked)"));
        // Neither refused upgrade changed a level: treasury stays 3, college 10.
        Assert.Equal("3 10", GameDatas.tServerUserData.c_gr_l.buildingInfo.cbTreasuryLevel + " " + GameDatas.tServerUserData.c_gr_l.buildingInfo.cbCollegeLevel);
    }

    [Fact]
    public void TheWorldMapOpensTheCitiesUpToTheMainLevelAndTellsOfTheOnePressed()
    {
        using World w = City();
        Assert.Contains("panel: _World_Panel\n", Press(w, "_Word_Btn"));
        BuildingLevelUp b = w.Find<BuildingLevelUp>();
        // Only cities whose world row has a level up to the main level 15 are lit: 1 (0), 3 (10),
        // 5 (11) and 4 (12); city 7 (21) stays dark, and sprite i-1 stands for city i.
        Assert.Equal("1 3 4 5", string.Join(" ", Enumerable.Range(1, 15).Where(i => b._WordCitySprites[i - 1].renderer.enabled)));
        // Button 4 stands for city 5, as the plot tests' requests for city 5 show.
        Assert.Contains("_AreaText: 雁门塔\n魏国经济发展的核心城市,也是兵家必争之地.37-40级区域.\n", Press(w, "_WordCityBtns4"));
    }

    [Fact]
    public void ACitysPlotsComePageByPage()
    {
        using World w = City();
        // Plot positions 5 and 12 land in name slots 4 and 11; on the next page position 21 lands
        // in slot 4 again and replaces page 0's names.
        string shown = Shows(w, "_AreaNames4: bob", "_Word_Btn", "_WordCityBtns4", "_lookArnaCity");
        Assert.Contains("_AreaNames11: amy\n", shown);
        shown = Shows(w, "_AreaNames4: cat", "_NextButton");
        Assert.DoesNotContain("amy", shown);
        // The page-number sprites spell the shown page, one digit each: 0, 0, 2 for the second
        // page.
        Assert.Equal("0 0 2", string.Join(" ", w.Find<BuildingLevelUp>()._pathSprites.Select(s => s.renderer.material.mainTexture.name.Substring("_View_QuYu/Num/".Length))));
        Shows(w, "_AreaNames11: amy", "_PreButton");
        Press(w, "_PreButton");
        // Each page request carries city 5 then the page as two four-byte values; the second
        // _PreButton press, already on page 0, sends nothing.
        Assert.Equal("16/2:0500000000000000 16/2:0500000001000000 16/2:0500000000000000", Sent(w));
    }

    [Fact]
    public void LookingAtAPlayerShowsTheirDetailsAndAChallengeGoesOutAndItsReportComesBack()
    {
        using World w = City();
        Shows(w, "_AreaNames4: bob", "_Word_Btn", "_WordCityBtns4", "_lookArnaCity");
        // The details come from the 103 reply for user 77 and the occupation row: occupation 2
        // reads Boxer and dwEquipLevel 90 fills the rank line.
        string shown = Shows(w, "_NameInfo: bob", "_AreaButtons4", "_LookAreaBtn");
        foreach (string line in new[] { "_OccInfo: Boxer", "_LevelInfo: 20", "_GuoJiaInfo: 魏", "_PaiHangInfo: 90", "_StateInfo: 在线", "_DiQuInfo: 第1页", "panel: _LookUser_Panel" })
        {
            Assert.Contains(line + "\n", shown);
        }
        Assert.Contains("panel: _AreaCity_Panel\n", shown);
        // The attack closes the plot panel and sends 230/8 with user 77 (4D); the SANDRESULT reply
        // then opens the fight panel.
        shown = Shows(w, "panel: _View_Fight_Panel", "_AttackAreaBtn");
        Assert.DoesNotContain("panel: _AreaCity_Panel\n", shown);
        Assert.Equal("16/2:0500000000000000 16/5:4D000000 230/8:4D000000", Sent(w));
        Assert.Equal(WarType.AttackUser, Zhengzhan.warType);
    }

    [Fact]
    public void MovingTheCityKeepsTheNewCity()
    {
        using World w = City();
        // Button 4 moves to city 5; the 104 reply accepts it, and cbCityNumber takes the new city.
        Shows(w, "dialog: 搬迁成功,您已在新的地域,可以在世界地图中查看!", "_Word_Btn", "_WordCityBtns4", "_jlinArnaCity");
        Assert.Equal("16/4:0500000000000000", Sent(w));
        Assert.Equal(5, GameDatas.tServerUserData.c_gr_l.cbCityNumber);
    }

    [Fact]
    public void AMoveBackIsRefusedAtOnceAndAMoveTheServerRefusesSaysSo()
    {
        using World w = City();
        // City 1 (level 0) is below the player's city 3 (level 10), so the move is refused without
        // a request.
        Shows(w, "dialog: 只能搬迁到比自己[等级]高,并且是同一[阵营]的城池", "_Word_Btn", "_WordCityBtns0", "_jlinArnaCity");
        Assert.Equal("", Sent(w));
        // City 4 (level 12, country 1) passes the client's check and goes out; the 105 reply
        // refuses it, the city stays 3 and the screen unlocks.
        string shown = Shows(w, "dialog: 迁城失败!请重新尝试!", "_WordCityBtns3", "_jlinArnaCity");
        Assert.Equal("16/4:0400000000000000", Sent(w));
        Assert.Equal(3, GameDatas.tServerUserData.c_gr_l.cbCityNumber);
        Assert.DoesNotContain("(locked)", shown);
    }
}
