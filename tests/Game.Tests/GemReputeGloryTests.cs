// Gem inlay (Geminla 406) on the equipment picked in the bag (ItemSave 108), the reputation page (Repute 206) and
// the noble-rank shop (Glorys), whose items are bought through ItemBy (113).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GemReputeGloryTests
{
    // The City's replies with these game-data tables synced on the way in: each "t" then the table's row lines.
    static string Replies(string logon, params string[] tables)
    {
        // Each table string starts with its table number on its own line, followed by the reply
        // lines for that table's rows.
        string vars = "", rows = "";
        foreach (string table in tables)
        {
            string t = table.Split('\n')[0];
            // The table number marks its entry in DataVarInfo's szVar array one place lower: table
            // 5 sets szVar[4]=1.
            vars += " szVar[" + (int.Parse(t) - 1) + "]=1";
            // Table 5 yields "on 13 2 CMD_GR_Data dwID=5" followed by the row lines. Substring
            // drops the number and its newline, and " 13 150" is appended after the rows.
            rows += "on 13 2 CMD_GR_Data dwID=" + t + "\n" + table.Substring(t.Length + 1) + " 13 150\n";
        }
        // These replies cover log-in, the variable info, one data exchange per table, and then the
        // 213/11 reply that follows entering the City.
        return World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 cbCityNumber=3 normalMission.cbMainJobLine=20 " + logon
            + "\non 13 1\n 13 100 CMD_GR_DataVarInfo" + vars + "\n" + rows + "on 213 11\n 213 101\n";
    }

    // The bag: a helmet (item 900) worn, its power socket at lv3 and its hit socket at lv1.
    const string Bag = "on 108 1\n 108 100 CMD_GR_ItemInf dwItemId=900 byteBagPos=0 byteSock1=3 byteSock5=1\n 108 102 CMD_GR_BagSpaceSave dwBagSpace=8\n 108 101\n";
    /// <summary>
    /// Table 5 gives item 900 its name "Helm", its level of 30 and its two trough values.
    /// </summary>
    const string Helm = "5\n 13 105 tagData_ItemInfo dwId=900 szName=\"Helm\" cbLevel=30 cbPowerTrough=1 cbHitTrough=2\n";
    // Reputations 1 (Wei), 4 (Imperial Guard), 5 (Western Regions, from 100) and 7 (Hidden Hermit).
    const string Reputes = "22\n 13 122 tagData_ReputationInfo dwId=1 dwUpperLimit=3000\n 13 122 tagData_ReputationInfo dwId=4 dwUpperLimit=2000\n"
        + " 13 122 tagData_ReputationInfo dwId=5 dwInitialValue=100 dwUpperLimit=1000\n 13 122 tagData_ReputationInfo dwId=7 dwUpperLimit=500\n";

    static string Packets(World w, int main)
    {
        // Packets match Sent in the other tests: they are read under the list's lock, as "sub:hex
        // body" for one main command.
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + Convert.ToHexString(p.body)));
    }

    static void Press(World w, string control, string until)
    {
        // The press goes through the player's command line, and then the test waits for the
        // expected text.
        w.player.Do("press " + control);
        // The wait also needs every "(locked)" marker gone, so the screen has finished handling
        // the reply before the test goes on.
        w.Until(() => w.player.Show().Contains(until) && !w.player.Show().Contains("(locked)"));
    }

    // In the City: the residence's reputation button (whose first press loads the bag), then the equipment tab.
    static World Residence(string replies)
    {
        World w = new World(replies);
        w.EnterCity();
        // The residence must show its reputation button before that button can be pressed.
        Press(w, "_Residence", "button: 声望\n");
        w.player.Do("press 声望");
        // ItemSave's _dataTime turns nonzero once the bag has loaded, and that is what this first
        // press waits for.
        w.Until(() => w.Find<ItemSave>()._dataTime != 0 && !w.player.Show().Contains("(locked)"));
        return w;
    }

    // The worn helmet picked in the equipment page, and the gem inlay opened from its pop-up's upgrade button.
    static World Inlay(string logon, string replies)
    {
        // Table 27's row (Id 15, Num 20) is loaded next to the helmet; the failed-upgrade test's
        // guaranteed offer later prices at 20 gold.
        World w = Residence(Replies(logon, Helm, "27\n 13 127 tagData_UseGold Id=15 Num=20\n") + Bag + replies);
        w.player.Do("press _Magic_Navigation_Btns4");
        // The equipment tab gets three frames to lay out its item buttons before the first one is
        // pressed.
        w.player.Frames(3);
        w.player.Do("press _item_btns0");
        // Socket 0's "lv3" shows the inlay has opened on the helmet, whose byteSock1 is 3.
        Press(w, "_DoffEqLevelBtn", "_GeminLaLevelTexts0: lv3\n");
        return w;
    }

    [Fact]
    public void InlayShowsTheSocketsAndAnUpgradeRaisesOneForSilver()
    {
        using World w = Inlay("dwSilvers=5000", "on 406 1\n 406 100\n");
        string shown = w.player.Show();
        Assert.Contains("_GeminLaNumTexts0: +5\n", shown);
        Assert.Contains("_GeminLaLevelTexts4: lv1\n", shown);
        Assert.DoesNotContain("_GeminLaLevelTexts1", shown);
        w.player.Do("press GeminLaBtns0");
        // Raising socket 0 from lv3 to lv4 costs 2400 silver; the lv1 socket in the later test
        // costs 1200.
        Assert.Contains("_ShowDiaText: 强化至Lv4,需要消耗2400银币,确认强化吗?\n", w.player.Show());
        Press(w, "Geminla/_ShowDiaEnterButton", "dialog: 镶嵌成功,消耗2400银币!\n");
        // The body starts with item 900 (0x384) as four little-endian bytes. After a zero byte
        // comes the pressed socket counted from one: 01 here, and 05 for the fifth socket later.
        Assert.Equal("1:8403000000010000", Packets(w, 406));
        Assert.Contains("_GeminLaLevelTexts0: lv4\n", w.player.Show());
        // 5000 − 2400 = 2600 silver.
        Assert.Contains("_silver_Num: 2600\n", w.player.Show());
    }

    [Fact]
    public void AFailedUpgradeKeepsTheSocketAndOffersTheGuaranteedOneForGold()
    {
        using World w = Inlay("dwSilvers=5000 dwGolds=100", "on 406 1\n 406 103\non 406 3\n 406 107\n");
        w.player.Do("press GeminLaBtns0");
        Press(w, "Geminla/_ShowDiaEnterButton", "dialog: 运气好差哦,失败了,再试一次吧!,消耗2400银币!\n");
        Assert.Contains("_DiaText: 购买必中强化_100%概率,花费20金币,确认购买码?\n", w.player.Show());
        // The guaranteed upgrade is confirmed through the root view's own enter button, not the
        // inlay's dialog.
        Press(w, "UiViewRoot/_EnterButton", "dialog: 镶嵌成功,消耗20金币!\n");
        // The guaranteed upgrade is sent as sub 3 with the same item and socket as the failed sub
        // 1.
        Assert.Equal("1:8403000000010000 3:8403000000010000", Packets(w, 406));
        // The worn helmet in bag slot 0 now has byteSock1 raised from 3 to 4.
        Assert.Equal(4, GameDatas.tServerUserData.c_gr_iteminf[0].byteSock1);
        Assert.Contains("_GeminLaLevelTexts0: lv4\n", w.player.Show());
        // 100 − 20 = 80 gold.
        Assert.Contains("_gold_Num: 80\n", w.player.Show());
    }

    [Fact]
    public void AnUpgradeWithoutSilverIsRefused()
    {
        using World w = Inlay("dwSilvers=5000", "on 406 1\n 406 102\n");
        w.player.Do("press GeminLaBtns4");
        Assert.Contains("_ShowDiaText: 强化至Lv2,需要消耗1200银币,确认强化吗?\n", w.player.Show());
        Press(w, "Geminla/_ShowDiaEnterButton", "dialog: 银币不足,镶嵌失败!\n");
        Assert.Equal("1:8403000000050000", Packets(w, 406));
        // On the 406/102 refusal the fifth socket stays at lv1.
        Assert.Contains("_GeminLaLevelTexts4: lv1\n", w.player.Show());
    }

    // The reputation page (the second press of the residence's button, once the bag is loaded): Wei at 1500, the hermit at 200.
    static World Reputation(string logon, string replies)
    {
        // The item table adds item 7, named "Cap", for the shop tests. Its 1000-silver price is
        // what the dialog later shows.
        World w = Residence(Replies(logon, Reputes, "5\n 13 105 tagData_ItemInfo dwId=7 szName=\"Cap\" gainCost=hex:00e8030000\n") + Bag
            + "on 206 2\n 206 102 CMD_GR_ReputeInfo reputeSave[0]=1500 reputeSave[6]=200\n" + replies);
        // The second press opens the page. Waiting for the hermit's row, held in reputeSave[6],
        // makes sure the 206/102 reply has been applied.
        Press(w, "声望", "itemText: 200/500\n");
        return w;
    }

    [Fact]
    public void ReputationShowsARowPerFactionAndRaisesTheHermitsForSilver()
    {
        using World w = Reputation("dwSilvers=50000", "on 206 1\n 206 100\n");
        string shown = w.player.Show();
        // Each row is the saved value over its dwUpperLimit. The guard has nothing saved and reads
        // 0, and the Western Regions show their dwInitialValue of 100.
        foreach (string row in new[] { "1500/3000", "0/2000", "100/1000" }) Assert.Contains("itemText: " + row + "\n", shown);
        Assert.Contains("[耗费10000银币+100声望]", shown);
        Press(w, "itemButton", "dialog: 增加声望成功,消耗10000银币!\n");
        // "2:" is the page's own request, and the raise sends 06, the hermit's index in
        // reputeSave.
        Assert.Equal("2: 1:06000000", Packets(w, 206));
        // Reputation rises 200 + 100 = 300, and silver falls 50000 − 10000 = 40000.
        Assert.Contains("itemText: 300/500\n", w.player.Show());
        Assert.Contains("_silver_Num: 40000\n", w.player.Show());
    }

    [Fact]
    public void AFullReputationIsNotRaised()
    {
        using World w = Reputation("dwSilvers=50000", "on 206 1\n 206 101 CMD_GR_ReputeError wReputeId=6 wErrorCode=4\n");
        Press(w, "itemButton", "dialog: 当前声望已满!\n");
        Assert.Contains("itemText: 200/500\n", w.player.Show());
    }

    [Fact]
    public void AReputationItemIsBoughtThroughTheShop()
    {
        using World w = Reputation("dwSilvers=50000", "on 113 1\n 113 100 CMD_GR_ItemBuySuccess cbItemPos=108\n");
        w.player.Do("press RadioButtons0");
        w.player.Do("press _Sheng_Wang_Buy_Btn");
        Assert.Contains("_ShowDiaText: 购买Cap,花费1000银币,确认购买吗?\n", w.player.Show());
        Press(w, "ItemBy/_ShowDiaEnterButton", "dialog: 成功获得Cap,花费1000银币.\n");
        // The body is item id 7, the Cap. The success reply puts that item in bag slot 108.
        Assert.Equal("1:07000000", Packets(w, 113));
        Assert.Equal(7u, GameDatas.tServerUserData.c_gr_iteminf[108].dwItemId);
    }

    [Fact]
    public void AnItemBeyondTheReputationIsRefused()
    {
        using World w = Reputation("dwSilvers=50000", "");
        w.player.Do("press RadioButtons8");
        // RadioButtons8 picks an item whose Wei reputation need (5000) exceeds the saved 1500. The
        // purchase is refused on the client and nothing goes out on main 113.
        Press(w, "_Sheng_Wang_Buy_Btn", "dialog: 购买该物品所需要(魏国)的声望达到(5000)\n");
        Assert.Equal("", Packets(w, 113));
    }

    // The rank shop, from the residence's rank tab: rank 9 (五大夫).
    static World RankShop(string replies)
    {
        // The rank table holds only rank 10's name "Zuo", which appears in the refusal for an item
        // above the player's rank.
        World w = Residence(Replies("dwSilvers=50000", "5\n 13 105 tagData_ItemInfo dwId=625 szName=\"Cap\" gainCost=hex:00e8030000\n",
            "23\n 13 123 tagData_GovernmentPosInfo dwLevel=10 szName=\"Zuo\"\n") + Bag
            + "on 116 1\n 116 100 CMD_GR_GovmentSave cbGovLevel=9\n" + replies);
        w.player.Do("press _JianZhu_Navigation_Btns3");
        // The shop is ready once its list holds 23 rows; three more frames let the rows' sprites
        // take their tints.
        w.Until(() => w.Find<Glorys>()._scrollList.Count == 23 && !w.player.Show().Contains("(locked)"));
        w.player.Frames(3);
        return w;
    }

    static Color Tint(World w, int rank)
    {
        // Reads the first sprite colour of the list row at that rank index.
        return ((Component)w.Find<Glorys>()._scrollList.GetItem(rank)).GetComponent<wupinItem>().itemSprites[0].color;
    }

    [Fact]
    public void RankShopGreysTheRanksAboveYoursAndBuysAnItem()
    {
        using World w = RankShop("on 113 1\n 113 100 CMD_GR_ItemBuySuccess cbItemPos=108\n");
        // Row 9, the player's own rank, stays white, and the row above it is greyed.
        Assert.Equal(Color.white, Tint(w, 9));
        Assert.Equal(Color.grey, Tint(w, 10));
        Assert.Equal("1:", Packets(w, 116));
        w.player.Do("press itemButtons0");
        Assert.Contains("_text: 无\n", w.player.Show());
        w.player.Do("press _GlorysBuyBtn");
        Assert.Contains("_ShowDiaText: 购买Cap,花费1000银币,确认购买吗?\n", w.player.Show());
        Press(w, "ItemBy/_ShowDiaEnterButton", "dialog: 成功获得Cap,花费1000银币.\n");
        // The body is item id 625 (0x271), the Cap in this shop.
        Assert.Equal("1:71020000", Packets(w, 113));
    }

    [Fact]
    public void AnItemAboveYourRankIsRefused()
    {
        using World w = RankShop("");
        // "itemButtons0 11" picks the rank 11 entry, whose rank is above the player's rank 9.
        w.player.Do("press itemButtons0 11");
        Assert.Contains("_text: 左庶长\n", w.player.Show());
        Press(w, "_GlorysBuyBtn", "dialog: 购买改物品需要您的官职达到(Zuo)!\n");
        Assert.Equal("", Packets(w, 113));
    }
}
