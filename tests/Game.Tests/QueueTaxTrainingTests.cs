// The City's build queue and cooldowns (BuildingCd 403, CleanCd 405, AppendBuildSock 402), tax (RevenueSave 410,
// Revenue 409) and training (ArenaSave 401, Training 411).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the City's cooldown, tax and training screens against a scripted server and checks both
/// the screen text and the packets the client sent. Each test builds a reply script from City
/// (logon fields plus game-data rows), appends "on main sub" handlers, enters the City and presses
/// buttons by name. Shows waits out the screen lock before any assertion reads the screen. Sent
/// turns the recorded outgoing packets of one main command into text, so a test fixes both the
/// sub-command and its body bytes. Tax and Arena build the reply scripts their tests share, and
/// OpenTaxPage and OpenTraining walk to the pages.
/// </summary>
public class QueueTaxTrainingTests
{
    /// <summary>The City's replies with game-data rows: each table "T|Struct f=v …|Struct f=v …" is synced by the
    /// Update scene (table T's rows come as 13/100+T), then the task-slot queries.</summary>
    static string City(string logon, params string[] tables)
    {
        // For "27|tagData_UseGold Id=1 Num=2", splitting on '|' gives the table id "27" and one
        // row, sent on as "27 tagData_UseGold Id=1 Num=2". A table string with no '|' adds no
        // rows.
        return World.CityReplies(logon, tables.SelectMany(t => t.Split('|').Skip(1).Select(r => t.Split('|')[0] + " " + r)).ToArray());
    }

    static World InCity(string replies)
    {
        World w = new World(replies);
        w.EnterCity();
        return w;
    }

    static string Sent(World w, int main)
    {
        // Each packet reads as "sub:HEX" and packets are joined by spaces, so "1:" is sub 1 with
        // an empty body and "" means nothing was sent. The list is read under its own lock, as in
        // the other tests' helpers.
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + System.Convert.ToHexString(p.body)));
    }

    /// <summary>Shows and waits until the screen is unlocked and shows the text.</summary>
    static string Shows(World w, string text)
    {
        // Both tests sit in one predicate, so a frame that shows the text while still locked does
        // not count. The screen is then read again for the caller.
        w.Until(() => w.player.Show().Contains(text) && !w.player.Show().Contains("(locked)"));
        return w.player.Show();
    }

    // Cooldowns: a build queue with 250 s left, clearing costs one gold for each 2 minutes begun; the next queue costs 120.
    const string Queue = "on 403 1\n 403 100 CMD_GR_CDInfo dwRevenueTime=75 dwBuildingSock1Time=250 cbBuildQueue=2\n";
    /// <summary>
    /// The 250 s left on build slot 1 spans three begun 2-minute blocks (0–120, 120–240, 240–250),
    /// so the client offers the clear at 3 gold before the server answers.
    /// </summary>
    const string Prices = "27|tagData_UseGold Id=1 Num=2";
    /// <summary>
    /// The Queue reply reports cbBuildQueue=2, so this row (dwCount=3) prices the next queue.
    /// </summary>
    const string QueuePrice = "26|tagData_BuildSockPrice dwCount=3 dwPrice=120";

    [Fact]
    public void TheCooldownPanelShowsEachTimerCountingDown()
    {
        using World w = InCity(City("dwGolds=300") + Queue);
        w.player.Do("press _State_Btn");
        // 250 s formats as 00:04:10, and the 75 s tax timer formats as 00:01:15.
        string shown = Shows(w, "_create_No: 00:04:10\n");
        Assert.Equal("1:", Sent(w, 403));
        Assert.Contains("_Cd_InFo: 征税\n_create_No: 00:01:15\n", shown);
        Assert.Contains("_Cd_InFo: 修炼\n_create_Yes: 可修炼\n", shown);
        Assert.Contains("_Cd_InFo: 建筑\n_create_Yes: 可建造\n", shown);
        // After just over one second, each running timer has dropped by one second.
        w.player.Do("sleep 1.1");
        Assert.Contains("_create_No: 00:01:14\n", w.player.Show());
        Assert.Contains("_create_No: 00:04:09\n", w.player.Show());
    }

    [Fact]
    public void ClearingACooldownCostsTheGoldShownAndFreesTheQueue()
    {
        using World w = InCity(City("dwGolds=300", Prices) + Queue.Replace("dwRevenueTime=75 ", "")
            + "on 405 1\n 405 100 CMD_GR_CleanCdSuccess type.dwType=1 dwCostGolds=3\n");
        w.player.Do("press _State_Btn");
        Shows(w, "_ClearBtn_Info");
        w.player.Do("press _ClearBtn");
        Assert.Contains("_ShowDiaText: 是否花费3金币清除CD时间\n", w.player.Show());
        w.player.Do("press CleanCd/_ShowDiaEnterButton");
        string shown = Shows(w, "dialog: ");
        // The body "01000000" carries slot number 1 as four little-endian bytes.
        Assert.Equal("1:01000000", Sent(w, 405));
        Assert.Contains("dialog: 清除建筑槽1CD时间成功,消耗3金币\n", shown);
        // The bar is charged the server's dwCostGolds: 300 − 3 = 297.
        Assert.Contains("_gold_Num: 297\n", shown);
        Assert.DoesNotContain("_create_No", shown);
    }

    [Fact]
    public void BuyingABuildQueueAddsARowForTheGoldShown()
    {
        using World w = InCity(City("dwGolds=300", QueuePrice) + Queue + "on 402 1\n 402 100\n");
        w.player.Do("press _State_Btn");
        Shows(w, "_create_No");
        w.player.Do("press _Zeng_Jia_Dui_Lie");
        Assert.Contains("_ShowDiaText: 是否花费120金币增加建筑队列\n", w.player.Show());
        w.player.Do("press AppendBuildSock/_ShowDiaEnterButton");
        string shown = Shows(w, "dialog: ");
        Assert.Equal("1:", Sent(w, 402));
        Assert.Contains("dialog: 增加建筑队列成功,消耗120金币!\n", shown);
        // 300 − 120 = 180, and the two build rows become three.
        Assert.Contains("_gold_Num: 180\n", shown);
        Assert.Equal(3, shown.Split('\n').Count(l => l == "_Cd_InFo: 建筑"));
    }

    [Fact]
    public void AQueueBeyondTheGoldHeldAsksToTopUpAndSendsNothing()
    {
        using World w = InCity(City("dwGolds=100", QueuePrice) + Queue);
        w.player.Do("press _State_Btn");
        Shows(w, "_create_No");
        w.player.Do("press _Zeng_Jia_Dui_Lie");
        Assert.Contains("_ShowDiaText: 金币不足是否充值\n", w.player.Show());
        w.player.Do("press AppendBuildSock/_ShowDiaEnterButton");
        w.player.Frames(5);
        // Confirming the top-up dialog puts no packet on 402.
        Assert.Equal("", Sent(w, 402));
    }

    // Tax: residence 4, treasury 3 (112 silver a collection: 3 × 4 + 100), 10 collections a day, 3 made, 2 forced
    // (the next costs 3 × 5 gold).
    static string Tax(string gold)
    {
        return City(gold + " buildingInfo.cbMainLevel=4 buildingInfo.cbTreasuryLevel=3 normalMission.cbMainJobLine=70",
            "15|tagData_MainBuildingInfo dwLevel=4 dwCountMax=10", "16|tagData_TreasuryInfo dwLevel=3 dwGetNumber=100", "27|tagData_UseGold Id=9 Num=5")
            + "on 410 1\n 410 100 CMD_GR_RevenueSave dwForceRevenueCnt=2 cbRevenueCnt=3\n";
    }

    static void OpenTaxPage(World w)
    {
        w.player.Do("press _Residence");
        w.Until(() => w.player.Show().Contains("button: 征税\n"));
        w.player.Do("press 征税");
        Shows(w, "panel: _ZhengShui_Panel\n");
    }

    [Fact]
    public void TaxIsCollectedAndForcedForTheGoldShown()
    {
        using World w = InCity(Tax("dwGolds=300") + "on 409 1\n 409 100 CMD_GR_RevenueSuccess dwChangeFullSecond=600\non 409 2\n 409 101\n");
        OpenTaxPage(w);
        string shown = w.player.Show();
        // "7/10" is the 10 daily collections less the 3 made. 15 and 112 are the next forced cost
        // and the yield worked out in the comment above.
        Assert.Contains("_Revenue_Normal: 7/10\n_Revenue_Force: 15\n_Revenue_Normal_One: 112\n_Revenue_Cd: 00:00:00\n", shown);
        w.player.Do("press RevenueNormal");
        shown = Shows(w, "dialog: ");
        Assert.Contains("dialog: 征税成功,获得112银币!\n", shown);
        Assert.Contains("_silver_Num: 112\n", shown);
        // Each normal collection takes one off the remaining count.
        Assert.Contains("_Revenue_Normal: 6/10\n", shown);
        // The reply's dwChangeFullSecond=600 becomes 00:10:00.
        Assert.Contains("_Revenue_Cd: 00:10:00\n", shown);
        w.player.Do("press RevenueForce");
        Assert.Contains("_ShowDiaText: 本次强征需要花费15金币\n", w.player.Show());
        w.player.Do("press Revenue/_ShowDiaEnterButton");
        shown = Shows(w, "dialog: 强征");
        Assert.Equal("1: 2:", Sent(w, 409));
        Assert.Contains("dialog: 强征成功,消耗15金币,获得112银币!\n", shown);
        // Gold 300 − 15 = 285, and silver is two collections of 112 = 224.
        Assert.Contains("_gold_Num: 285\n", shown);
        Assert.Contains("_silver_Num: 224\n", shown);
        // With a third forced collection made, the next one costs 4 × 5 = 20.
        Assert.Contains("_Revenue_Force: 20\n", shown);
        // The tax state is asked for only once, when the page opens, and not again after
        // collecting.
        Assert.Equal("1:", Sent(w, 410));
    }

    [Fact]
    public void ARefusedCollectionShowsWhyAndAForceBeyondTheGoldSendsNothing()
    {
        using World w = InCity(Tax("dwGolds=10") + "on 409 1\n 409 102 CMD_GR_RevenueError cbErrorCode=2\n");
        OpenTaxPage(w);
        w.player.Do("press RevenueForce");
        Assert.Contains("_ShowDiaText: 金币不足是否充值\n", w.player.Show());
        w.player.Do("press Revenue/_ShowDiaEnterButton");
        w.player.Do("press RevenueNormal");
        Assert.Contains("dialog: 征税仍在CD中!\n", Shows(w, "dialog: "));
        // Only the normal collection reached the server (sub 1), where error code 2 refused it.
        // The force beyond the gold sent nothing.
        Assert.Equal("1:", Sent(w, 409));
    }

    // Training: hero level 12 with 40 experience, arena level 2 (30 experience a training for 5 energy).
    static string Arena(string replies, int level = 12)
    {
        // The level is a parameter, so TrainingAtTheTopLevelOnlySaysSo can start the hero at 40.
        return City("dwLevel=" + level + " dwEnergyPoints=50 dwFoods=80 dwMaxHp=100 buildingInfo.cbArenaLevel=2 normalMission.cbMainJobLine=70",
            "18|tagData_ArenaInfo dwLevel=2 dwConsumptionEnergy=5 dwAddExp=30") + "on 401 1\n 401 100 CMD_GR_ArenaSave dwColdSeconds=90 dwExps=40\n" + replies;
    }

    static void OpenTraining(World w)
    {
        w.player.Do("press _Arena");
        w.Until(() => w.player.Show().Contains("button: 修炼\n"));
        w.player.Do("press 修炼");
        Shows(w, "panel: _Xiu_Lian_Panel\n");
    }

    [Fact]
    public void TrainingGivesTheHeroExperienceForEnergy()
    {
        using World w = InCity(Arena("on 411 1\n 411 100 CMD_GR_TrainingSuccess dwChangeFullSecond=120\n"));
        OpenTraining(w);
        string shown = w.player.Show();
        Assert.Equal("1:", Sent(w, 401));
        // dwColdSeconds=90 shows as 00:01:30. The 30 and 5 are the arena row's experience and
        // energy.
        Assert.Contains("_Training_Cd_Timer: 00:01:30\n_Training_User_Level: 12\n_Training_Exp_Curr: 40\n", shown);
        Assert.Contains("_Training_Left_Info: 30\n_Training_Right_Info: 5\n", shown);
        w.player.Do("press _Training_btn");
        shown = Shows(w, "dialog: ");
        Assert.Equal("1:", Sent(w, 411));
        Assert.Contains("dialog: 修炼成功,获得30经验,花费5能量!\n", shown);
        Assert.Contains("_energy_Num: 45\n", shown);
        // Experience is 40 + 30 = 70, energy is 50 − 5 = 45, and the new 120 s cooldown shows as
        // 00:02:00.
        Assert.Contains("_Training_Cd_Timer: 00:02:00\n_Training_User_Level: 12\n_Training_Exp_Curr: 70\n", shown);
    }

    [Fact]
    public void TrainingAtTheTopLevelOnlySaysSo()
    {
        using World w = InCity(Arena("on 411 1\n 411 100 CMD_GR_TrainingSuccess dwChangeFullSecond=120\n", 40));
        OpenTraining(w);
        w.player.Do("press _Training_btn");
        string shown = Shows(w, "dialog: ");
        Assert.Contains("dialog: 已达到最高等级!\n", shown);
        // At level 40 only the top-level dialog shows, even though a success reply is scripted,
        // and energy stays at 50.
        Assert.Contains("_energy_Num: 50\n", shown);
    }

    [Fact]
    public void TrainingWithoutEnergyIsRefused()
    {
        using World w = InCity(Arena("on 411 1\n 411 101 CMD_GR_TrainingError dwErrorCode=1\n"));
        OpenTraining(w);
        w.player.Do("press _Training_btn");
        string shown = Shows(w, "dialog: ");
        Assert.Contains("dialog: 能量不足!\n", shown);
        Assert.Contains("_energy_Num: 50\n", shown);
    }
}
