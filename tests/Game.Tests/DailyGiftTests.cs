// The City's daily screens: the activity (Activity 117: its tasks, points bar and reward tiers, a shortcut), the daily
// tasks (DayJob 212: the list, accepting, claiming) and the online gift (Gift 407: the countdown and the claim).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds its World through City, so the activity reply is always scripted. Each test
/// drives the screens with Press and waits for text with Shows.
/// </summary>
public class DailyGiftTests
{
    // Main building 20 (the activity button shows), the second online gift (level 2) due 120 s after the last claim.
    const string Logon = "dwUserID=42 dwSilvers=4000 dwFoods=100 buildingInfo.cbMainLevel=20 normalMission.cbMainJobLine=70 cbTokenCount=1";

    // Daily tasks 7 and 53 (the part-time secretary, a shortcut to the daily tasks), activity tiers at 20 and 60
    // points, online gifts of 1, 2 and 5 minutes.
    static readonly string[] Data = {
        "2 tagData_DayMissionInfo dwId=7 szName=\"Patrol\" szDescription=\"Walk the walls\" cbType=1 dwMansionLevel=15 dwCompleteCount=3 dwResourceCount=500",
        "2 tagData_DayMissionInfo dwId=53 szName=\"Secretary\" cbType=1 dwMansionLevel=15 dwCompleteCount=2 dwResourceCount=10",
        "2 tagData_DayMissionInfo dwId=60 szName=\"20\" cbType=2 dwResourceCount=10",
        "2 tagData_DayMissionInfo dwId=61 szName=\"60\" cbType=2 cbResourceType=7 dwResourceCount=5",
        "14 tagData_GiftInfo dwLevel=1 dwOnlineTime=1 cbResourceType=3 dwResourceCount=9",
        "14 tagData_GiftInfo dwLevel=2 dwOnlineTime=2 cbResourceType=1 dwResourceCount=40",
        "14 tagData_GiftInfo dwLevel=3 dwOnlineTime=5 cbResourceType=1 dwResourceCount=80" };

    // 30 activity points, the secretary task done once.
    const string Activity = "on 117 2\n 117 102 tagActivityMissionSave cbActivityPoints=30 activityMissions[0].cbMissionId=53 activityMissions[0].cbCount=1\n";
    /// <summary>
    /// Has no trailing newline, so a test can append more fields such as TokenJobId to this same
    /// reply line before its own "\n".
    /// </summary>
    const string Jobs = "on 212 1\n 212 100 CMD_GR_DayJobListInfo JobId[0]=7 JobId[1]=53";

    /// <summary>
    /// The logon argument is appended after Logon's fields. A test passes tLastTakeTime=118 instead
    /// of the default 120 to bring the gift countdown near zero.
    /// </summary>
    static World City(string replies, string logon = "tLastTakeTime=120")
    {
        World w = new World(World.CityReplies(Logon + " " + logon, Data) + Activity + replies);
        w.EnterCity();
        return w;
    }

    static string Sent(World w, int main)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + System.Convert.ToHexString(p.body)));
    }

    // The activity screen, then the secretary task's shortcut (the second row's) to the daily tasks.
    static void DailyTasks(World w)
    {
        // _NavButton 2 is the shortcut on the secretary task's row, which leads to the daily
        // tasks.
        w.Press("_primActivityBtn", "_NavButton 2");
        w.Shows("_DlyTaskInfo: Patrol", "_DlyTaskInfo: Secretary");
    }

    [Fact]
    public void TheActivityShowsItsTasksAndPointsAndTheReachedTierIsClaimed()
    {
        using World w = City("on 117 1\n 117 100 DB_GR_ActivitySuccess wResType=0 wResCnt=200\n");
        w.Press("_primActivityBtn");
        w.Shows("_BarLeftValue: 30", "_BarRightValue: 205", "_NameText: Secretary", "_CompleteCountText: 1/2", "panel: _Activity_Panel_Mgr");
        // The bar's value is the points over the right-hand value: 30 / 205.
        Assert.Equal(30 / 205f, w.Find<Activity>()._ActivityProBar.Value);
        w.Press("_hsButtons0/_button");
        w.Shows("_activityResultText: 本次领取可获得银币:200", "panel: ActivityTwoEnterPnael");
        w.Press("_enterButton");
        w.Shows("dialog: 领取成功,获得200银币", "_silver_Num: 4200");
        // Sub 2 is the activity fetch made when the screen opens; sub 1 is the tier claim.
        Assert.Equal("2: 1:01000000", Sent(w, 117));
        // cbTokenCnt goes from 0 to 1 on the accepted claim; the refused claim in the next test
        // keeps it at 0.
        Assert.Equal(1, GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt);
    }

    [Fact]
    public void ATierRefusedForPointsSaysSo()
    {
        using World w = City("on 117 1\n 117 101 CMD_GR_ActivityError cbErrorCode=2 cbActivityPoints=30\n");
        w.Press("_primActivityBtn", "_hsButtons0/_button", "_enterButton");
        w.Shows("dialog: 领取失败,您未达到足够的活跃点数!", "_silver_Num: 4000");
        Assert.Equal(0, GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt);
    }

    [Fact]
    public void TheDailyTasksAreListedAndOneIsAccepted()
    {
        using World w = City(Jobs + "\non 212 3\n 212 104\n");
        DailyTasks(w);
        w.Shows("_Task_Desctiption: Walk the walls", "_Task_ITEM: 奖励银币: 500", "panel: _Task_Day_Panel");
        w.Press("_accept_btn");
        w.Shows("dialog: 领取任务成功!");
        // After the accept the list is fetched again, so the sends are list, accept of task 7,
        // list.
        w.Until(() => Sent(w, 212) == "1: 3:07000000 1:");
    }

    [Fact]
    public void AFinishedDailyTasksRewardIsClaimed()
    {
        using World w = City(Jobs + " TokenJobId=7 TokenJobStep=3\non 212 4\n 212 109\n");
        DailyTasks(w);
        w.Press("_receive_btn");
        w.Shows("dialog: 领取成功,获得500银币!", "_silver_Num: 4500");
        Assert.Equal("1: 4:", Sent(w, 212));
    }

    [Fact]
    public void AnAcceptOverTodaysCountIsRefused()
    {
        using World w = City(Jobs + "\non 212 3\n 212 105\n");
        DailyTasks(w);
        w.Press("_accept_btn");
        w.Shows("dialog: 每天最多可完成6个日常任务!");
    }

    [Fact]
    public void TheGiftCountsDownFromTheLastClaimAndIsClaimedWhenReady()
    {
        using World w = City("on 407 1\n 407 100\n", "tLastTakeTime=118");
        w.Shows("_timeText: 00:00:01");
        w.Shows("_timeText: 00:00:00");
        w.Press("_GiftButton");
        w.Shows("panel: _Gift_Mgr_Panel", "_GiftInfo: 粮草", "_GiftNumber: +40");
        w.Press("_GetResultBtn");
        // Food rises from 100 by 40 to 140. The countdown restarts for the next gift at 5 minutes
        // less one second.
        w.Shows("dialog: 领取成功,获得40粮草!", "_food_Num: 140", "_timeText: 00:04:59");
        Assert.DoesNotContain("panel: _Gift_Mgr_Panel", w.player.Show());
        Assert.Equal("1:2A000000", Sent(w, 407));
        // cbTokenCount goes from 1 to 2 on success; after the failed claim in the next test it
        // stays 1.
        Assert.Equal(2, GameDatas.tServerUserData.c_gr_l.cbTokenCount);
    }

    [Fact]
    public void AFailedGiftClaimKeepsTheGift()
    {
        using World w = City("on 407 1\n 407 101\n");
        w.Press("_GiftButton", "_GetResultBtn");
        // Food is unchanged at 100 after the 101 failure reply.
        w.Shows("dialog: 领取失败,请重新领取.", "_food_Num: 100");
        Assert.DoesNotContain("panel: _Gift_Mgr_Panel", w.player.Show());
        Assert.Equal(1, GameDatas.tServerUserData.c_gr_l.cbTokenCount);
    }
}
