// The City's settings (GameSetting 619: volumes kept in the game-data file, switch account, quit), help (GameHelp 670:
// topics, subtopics and their texts) and top-up (GamePay 301: a package asks for a payment token, sub 240, and hands
// it to the pay SDK's stand-in, which takes no payment; the server's pay-result push, 102, credits the gold).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives a logged-in City through the setting, help and top-up screens. Each test checks what a
/// step leaves on screen, in the game-data file, in the packets the server got and in the pay SDK's
/// order list. City builds every World from the shared log-in replies plus the test's own, and
/// returns with the City already entered. Kept reads the saved volumes back from SQLite. The pay
/// tests share Token, the answer to the token request, and differ only in the pay-result push that
/// follows it.
/// </summary>
public class SettingHelpPayTests
{
    // User 42, named Ann, with 300 gold; the main task line past the tutorial.
    const string Logon = "dwUserID=42 szPlayerName=\"Ann\" dwGolds=300 normalMission.cbMainJobLine=70";
    /// <summary>
    /// Answers the token request (301/240) with user 42, login account 7 and token tok9; the order
    /// assertion later expects these same values in the SDK call.
    /// </summary>
    const string Token = "on 301 240\n 301 100 DB_GR_PayForCoinOn360PtSuccess dwUserId=42 dwLoginAccount=7 szAccessToken=\"tok9\"\n";

    static World City(string replies = "")
    {
        World w = new World(World.CityReplies(Logon) + replies);
        w.EnterCity();
        return w;
    }

    static float[] Kept()
    {
        // Only the first row is read, Music before Volumn, which is the order the volume
        // assertions compare in.
        Mono.Data.Sqlite.SqliteDataReader row = ClientSqllite.db.ExecuteQuery("SELECT Music, Volumn FROM TBL_GameSetting");
        row.Read();
        return new[] { row.GetFloat(0), row.GetFloat(1) };
    }

    [Fact]
    public void TheVolumesAreKeptInTheGameDataAndReadBackInTheCityAfterSwitchingAccount()
    {
        using World w = City();
        GameSetting setting = w.Find<GameSetting>();
        w.player.Do("press _Setup");
        w.Shows("panel: SettingPanel");
        // Both sliders start at 0.5 before anything has been saved.
        Assert.Equal(new[] { 0.5f, 0.5f }, new[] { setting._BackGroundMusic.Value, setting._MusicEffect.Value });
        w.player.Do("slide _BackGroundMusic 0.25");
        w.player.Do("slide _MusicEffect 0.75");
        // Each slide is written to the file straight away, while the panel is still open.
        Assert.Equal(new[] { 0.25f, 0.75f }, Kept());
        w.player.Do("press _BackLogin");
        w.Shows("_Text: 确定要切换账号吗?");
        w.player.Do("press GameSetting/_EnterButton");
        // Confirming the switch goes back to Land; the three frames let Land settle before
        // EnterCity logs in again.
        w.Until(() => Application.loadedLevelName == "Land");
        w.player.Frames(3);
        w.EnterCity();
        CityAudioMgr audio = w.Find<CityAudioMgr>();
        // The City's music source takes the saved 0.25 and the button sound the saved 0.75, so the
        // values survive the new log-in.
        Assert.Equal(new[] { 0.25f, 0.75f }, new[] { audio.City.volume, audio.NormalButton.volume });
        w.player.Do("press _Setup");
        Assert.Equal(0.75f, w.Find<GameSetting>()._MusicEffect.Value);
    }

    [Fact]
    public void QuitAsksFirstThenClosesTheSessionAndQuits()
    {
        using World w = City();
        w.player.Do("press _Setup");
        w.player.Do("press _QuitGame");
        w.Shows("_Text: 确定要退出游戏吗?");
        // Do is expected to return false once the confirmed quit has run.
        Assert.False(w.player.Do("press GameSetting/_EnterButton"));
    }

    [Fact]
    public void HelpListsTheTopicsAndATopicOpensToItsSubtopicsTexts()
    {
        using World w = City("on 15 2\n 15 103\n");
        w.player.Do("press _primyEmailButton");
        w.Shows("panel: _Email_Mgr_panel");
        w.player.Do("press _Email_Navigation_Btns5");
        w.player.Do("press _ServiceRadioButtons2");
        w.Shows("panel: _GameHelpPanel", "[#ff0000]游戏前期: 游戏前期", "[#ff0000]个人赛: 个人赛");
        w.player.Do("press [#ff0000]游戏后期");
        w.Shows("[#ff0000]积攒大量的银币: 积攒大量的银币", "[#ff0000]时刻保证补给: 时刻保证补给");
        w.player.Do("press [#ff0000]时刻保证补给");
        w.Shows("_SpriteText: 时刻保证粮仓,祭坛魔法池资源是满额的.");
        // Pressing the open topic a second time folds it, and one frame later none of its subtopic
        // lines is shown.
        w.player.Do("press [#ff0000]游戏后期");
        w.player.Frames(1);
        Assert.DoesNotContain("时刻保证", w.player.Show());
    }

    [Fact]
    public void APackageAsksForATokenTheSdkIsHandedTheOrderAndAPaidPushCreditsTheGold()
    {
        using World w = City(Token + " 301 102 DB_GR_PayResultOn360PtSuccess dwUserId=42 dwPayStatus=1 dwGoldsCount=198\n");
        w.player.Do("press _payButton");
        w.player.Do("press _payButtons2");
        // The log-in's 300 gold plus the pushed 198 gives 498.
        w.Shows("dialog: 购买198金币成功!", "_gold_Num: 498");
        // The token request's body is the user id 42 as a little-endian 32-bit value.
        lock (w.server.Received) Assert.Equal("2A000000", System.Convert.ToHexString(w.server.Received.Single(p => p.main == 301 && p.sub == 240).body));
        // String arguments are trimmed of trailing nulls, which fixed-size string fields can
        // carry.
        Assert.Equal(new object[] { 2, "tok9", "1800", "42", "7", "Ann", "S1" }, PaySdk.Orders.Last().Select(a => a is string s ? s.TrimEnd('\0') : a));
    }

    [Fact]
    public void ATokenRefusedShowsItsDialogAndNoOrderGoesToTheSdk()
    {
        using World w = City("on 301 240\n 301 101 DB_GR_PayForCoinOn360PtError dwErrorCode=3\n");
        int orders = PaySdk.Orders.Count;
        w.player.Do("press _payButton");
        w.player.Do("press _payButtons0");
        w.Shows("dialog: 获取ToKen失败");
        // The count is taken before pressing, so an unchanged count means the refused token
        // stopped the SDK call.
        Assert.Equal(orders, PaySdk.Orders.Count);
    }

    [Fact]
    public void AnUnpaidOrderCreditsNothing()
    {
        using World w = City(Token + " 301 102 DB_GR_PayResultOn360PtSuccess dwUserId=42 dwPayStatus=0 dwGoldsCount=198\n");
        int orders = PaySdk.Orders.Count;
        w.player.Do("press _payButton");
        w.player.Do("press _payButtons5");
        // Waiting for the SDK order and then three more frames gives the unpaid push time to
        // arrive before the gold is read.
        w.Until(() => PaySdk.Orders.Count > orders);
        w.player.Frames(3);
        // dwPayStatus 0 leaves the gold at the log-in's 300 and opens no dialog.
        Assert.Contains("_gold_Num: 300\n", w.player.Show());
        Assert.DoesNotContain("dialog:", w.player.Show());
    }
}
