// Navigation (ViewNavigation 3000), the resource bar (UpdataViewItem 3001) and the notices (MSG 201, SystemMsg 5).
using System.Linq;
using UnityEngine;
using Xunit;

public class NavigationTests
{
    static World InCity(string logon, string replies = "")
    {
        World w = new World(World.CityReplies(logon) + replies);
        w.EnterCity();
        return w;
    }

    static int Queries(World w)
    {
        lock (w.server.Received) return w.server.Received.Count(p => p.main == 213 && p.sub == 11);
    }

    // Shown tabs of a group: building and magic-book tabs are switched off, task tabs hidden.
    static string Tabs(UIRadioBtn[] tabs)
    {
        return string.Concat(tabs.Select(t => !t.gameObject.activeSelf || t.IsHidden() ? "-" : t.Value ? "X" : "o"));
    }

    [Fact]
    public void TheTaskBookBringsItsPanelsInUnlocksItsTabsAndTheBackButtonTakesThemOut()
    {
        using World w = InCity("dwLevel=13 buildingInfo.cbCollegeLevel=9 buildingInfo.cbMainLevel=17 normalMission.cbMainJobLine=5");
        ViewNavigation nav = w.Find<ViewNavigation>();
        // the City's own task-slot query (its nine answers) ends in the task tabs set up
        w.Until(() => GameDatas.tServerUserData.taskInfoStateCaches.Count == 9);
        w.player.Frames(3);
        w.player.Do("press _Task_Navigation_Btns0");
        w.Until(() => new[] { "_Task_Main_Panel", "_Magic_Book_Panel", "_Task_Navigation_Panel" }.All(p => w.player.Show().Contains("panel: " + p + "\n")));
        w.Until(() => Queries(w) >= 18);
        w.player.Frames(10);
        // main line 5: office and prestige (16) locked; skills (>1), items and equipment (>=4) open; talent needs
        // level and college 10, exclusive level 13; daily tasks need the main building at 15, activity at 20
        Assert.Equal("o-o-", Tabs(nav._JianZhu_Navigation_Btns));
        Assert.Equal("o-ooo", Tabs(nav._Magic_Navigation_Btns));
        Assert.Equal("Xo-", Tabs(nav._Task_Navigation_Btns));
        w.player.Do("press ViewNavigation/_magic_book_back");
        w.player.Frames(2);
        string shown = w.player.Show();
        Assert.DoesNotContain("panel: _Task_Main_Panel\n", shown);
        Assert.DoesNotContain("panel: _Magic_Book_Panel\n", shown);
        Assert.DoesNotContain("panel: _Task_Navigation_Panel\n", shown);
        Assert.Contains("panel: _left\n", shown);
    }

    [Fact]
    public void AFriendRewardShowsOnTheResourceBarAndIsKept()
    {
        using World w = InCity("dwGolds=310 dwSilvers=4020 dwFoods=950 dwMaxHp=150 dwMagicPoints=61 dwEnergyPoints=72 dwGloryPoints=83",
            "on 230 30\n 230 164 CMD_GR_SeeFdGift Silver=5 Food=6 Mana=7 Energy=8 Glory=9 Gold=10 HaveFd=1 AlreadyGet=1\n");
        w.player.Do("press lingquBtn");
        w.Until(() => w.player.Show().Contains("dialog: 好友奖励领取成功\n"));
        string shown = w.player.Show();
        foreach (string label in new[] { "_energy_Num: 80", "_food_Num: 806", "_gold_Num: 320", "_honor_Num: 92", "_magic_Num: 68", "_silver_Num: 4025" })
        {
            Assert.Contains(label + "\n", shown);
        }
        CMD_GR_LogonSuccess kept = GameDatas.tServerUserData.c_gr_l;
        Assert.Equal(new uint[] { 80, 956, 320, 92, 68, 4025 },
            new[] { kept.dwEnergyPoints, kept.dwFoods, kept.dwGolds, kept.dwGloryPoints, kept.dwMagicPoints, kept.dwSilvers });
    }

    [Fact]
    public void APushedNoticeScrollsOnTheBannerAndTheAnnouncementPanelShowsItsText()
    {
        // the server pushes both with its answer to the City's first task-slot query
        using World w = InCity("", "on 213 11 hex 0100000000000000\n 213 101\n 201 102 CMD_GR_GameNotice cbContent=\"Market opens\" cbType=1\n"
            + " 5 100 CMD_GP_SystemMsg cbTitle=\"News\" cbContent=\"*Tax* day@&Bring& silver\"\n");
        w.Until(() => w.player.Show().Contains("panel: _GongGao_Mgr_Panel\n"));
        string shown = w.player.Show();
        Assert.Contains("_ScrollText: Market opens\n", shown);
        Assert.Contains("panel: _ScrollDialoguePanel\n", shown);
        Assert.Contains("InfoText: Tax day\nBring silver\n", shown);
        Assert.Contains("panel: _GongGao_Mgr_Panel\n", shown);
        w.player.Do("press SystemMsg/backBtn");
        w.player.Seconds(3);
        shown = w.player.Show();
        Assert.DoesNotContain("panel: _GongGao_Mgr_Panel\n", shown);
        Assert.DoesNotContain("panel: _ScrollDialoguePanel\n", shown);
    }

    [Fact]
    public void TheResourcesPopupShowsTheLoggedInNameAndTheBuildingBackButtonBringsTheMainViewBack()
    {
        using World w = InCity("szPlayerName=\"Lu Bu\"");
        w.player.Do("press _ShowUserResouces");
        // (after the rank's colour tag, as the name label shows it)
        Assert.Matches("\n_Name: 名字:.*Lu Bu\n", w.player.Show());
        Assert.DoesNotContain("panel: _left\n", w.player.Show());
        w.player.Do("press ViewNavigation/_back_btn");
        Assert.Contains("panel: _left\n", w.player.Show());
    }
}
