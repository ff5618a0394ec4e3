// The City's economy screens: the official rank (GovmentSave 116, GovernmentUp 408), the daily salary (GetPay 109),
// the altar (Convm 204, Gainm 205), the grain market (FoodPriceChange 214, FoodSell 114, FoodBuy 215), bag space
// (BagSpace 107) and the HP/MP top-up (Replenish 112).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test logs in and enters the City with the shared game data, then drives the screen by
/// control name and checks its text. Each request the screen sends is answered by the scripted
/// reply keyed to its main and sub command.
/// </summary>
public class EconomyTests
{
    // A player in the City: main building 15, altar and market 2, main task line 17; 800 food over the 150 HP.
    const string Logon = "dwGolds=310 dwSilvers=4020 dwFoods=950 dwMaxHp=150 dwMagicPoints=61 dwGloryPoints=83 buildingInfo.cbMainLevel=15"
        + " buildingInfo.cbAltarLevel=2 buildingInfo.cbMarketLevel=2 normalMission.cbMainJobLine=17";

    // Game data: ranks 2 and 3, the altar and the market at level 2 ("TABLE Struct field=value ...").
    static readonly string[] Data = {
        "23 tagData_GovernmentPosInfo dwLevel=2 szName=\"Two\" dwGlory=50 dwImmediatelySivers=100 dwEverydaySivers=10",
        "23 tagData_GovernmentPosInfo dwLevel=3 szName=\"Three\" dwGlory=60 dwImmediatelySivers=300 dwEverydaySivers=30",
        "21 tagData_AltarInfo dwLevel=2 dwUpperLimit=200 dwImmediatelyMagic=25",
        "20 tagData_MarketInfo dwLevel=2 dwPurchaseLimit=500 dwAmountLimit=2000" };

    /// <summary>
    /// Opening the rank page asks main 116 sub 1, and this reply sets rank 2. Rank 2's row in Data
    /// then supplies the 50 honour and 100 silver shown; rank 3's row is the next rank a promotion
    /// aims at.
    /// </summary>
    const string RankPage = "on 116 1\n 116 100 CMD_GR_GovmentSave cbGovLevel=2\n";
    /// <summary>
    /// This price of 150 shows as 1.5 on the market page. The 100 already bought is counted against
    /// the level 2 market's dwPurchaseLimit of 500, and isPriceUp=1 makes the trend read as rising.
    /// </summary>
    const string Prices = "on 214 1\n 214 100 CMD_GR_FoodPriceChange dwFoodPrice=150 dwFoodCnt=100 isPriceUp=1\n";

    // Logs in with these log-in fields and the game data's rows synced, then enters the City; then the replies given.
    static World City(string replies, string logon = Logon, string pushed = "")
    {
        // The pushed lines go after the City's own replies and ahead of the test's replies, so
        // their rows are already in place before any screen of the test is opened.
        World w = new World(World.CityReplies(logon, Data) + pushed + replies);
        w.EnterCity();
        return w;
    }

    static string Sent(World w, int main)
    {
        // The received list is read under its own lock. Each packet of that main command becomes
        // "sub:hex body", so a request with an empty body reads as "1:".
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + System.Convert.ToHexString(p.body)));
    }

    [Fact]
    public void TheRankPageShowsTheRankAndAPromotionPaysHonourForSilver()
    {
        using World w = City(RankPage + "on 408 1\n 408 100\n");
        w.Press("_Residence", "官职");
        w.Shows("_Govment_Level: Lv 2(Two)", "_Govment_lvHonor: 50", "_Govment_Up: 100", "_Govment_CurHonor: 83");
        w.Press("governmentUp");
        // A promotion to rank 3 costs its 60 glory and pays its 300 silver at once: honour 83 − 60
        // = 23, silver 4020 + 300 = 4320.
        w.Shows("dialog: 恭喜达到Three,消耗60荣誉,获得300银币!", "_honor_Num: 23", "_silver_Num: 4320", "_Govment_Level: Lv 3(Three)", "_Govement_Name: Three");
        Assert.Equal("1:", Sent(w, 116));
        Assert.Equal("1:", Sent(w, 408));
        Assert.Equal(3, GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel);
    }

    [Fact]
    public void APromotionRefusedForHonourNamesTheRankAboveAndItsHonour()
    {
        using World w = City(RankPage + "on 408 1\n 408 101 CMD_GR_GovenmentUpError dwErrorCode=1\n");
        w.Press("_Residence", "官职", "governmentUp");
        // The refusal names rank 3 and its dwGlory of 60 rather than rank 2's. Honour stays at the
        // 83 from the log-in fields.
        w.Shows("dialog: 升级'Three'官职所需荣誉60", "_honor_Num: 83");
        Assert.Equal(2, GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel);
    }

    [Fact]
    public void TheDailySalaryIsClaimedOnTheRankPage()
    {
        using World w = City(RankPage + "on 109 1\n 109 100\n");
        w.Press("_Residence", "官职", "_LingQu_btn");
        // 4020 + 100 = 4120 silver after the claim.
        w.Shows("dialog: 领取成功,获得100银币", "_silver_Num: 4120");
        Assert.Equal("1:", Sent(w, 109));
    }

    [Fact]
    public void ASecondSalaryClaimTheSameDayIsRefused()
    {
        using World w = City(RankPage + "on 109 1\n 109 101 CMD_GR_GetPayError dwErrorCode=1\n");
        w.Press("_Residence", "官职", "_LingQu_btn");
        // A refused claim leaves silver at the log-in value of 4020.
        w.Shows("dialog: 今日已领取!", "_silver_Num: 4020");
    }

    [Fact]
    public void TheAltarTurnsTenFoodIntoOneMagic()
    {
        using World w = City("on 204 1\n 204 100\n");
        w.Press("_Altar", "转换魔法");
        // Only food above the HP can be converted: 950 − 150 = 800 food, or 80 magic at ten food
        // each. The pool shows dwMagicPoints 61 against the level 2 altar's dwUpperLimit of 200.
        w.Shows("_magic_pool: 61/200", "_Covm_Count: 0/80", "_food_Count: 800");
        w.Press("slide _UISlider 0.5");
        // Half of the 80 magic on offer is 40.
        w.Shows("_Covm_Count: 40/80");
        w.Press("_covm_Button");
        // Magic rises 61 + 40 = 101 and food falls 800 − 400 = 400. The new cap is 400 / 10 = 40.
        w.Shows("dialog: 转换40魔法成功!", "_magic_Num: 101", "_food_Num: 400", "_magic_pool: 101/200", "_Covm_Count: 0/40");
        // The body is the amount converted as a four-byte little-endian integer: 0x28 is 40.
        Assert.Equal("1:28000000", Sent(w, 204));
    }

    [Fact]
    public void TheAltarsMagicIsClaimedOnceADay()
    {
        using World w = City("on 205 1\n 205 100\n");
        w.Press("_Altar", "领取魔法");
        // 61 + the level 2 altar's dwImmediatelyMagic of 25 gives 86.
        w.Shows("dialog: 领取成功,获得25魔法!", "_magic_Num: 86");
        Assert.Equal("1:", Sent(w, 205));
    }

    [Fact]
    public void TheMarketSellsAndBuysFoodAtItsPrice()
    {
        using World w = City(Prices + "on 114 1\n 114 100\non 215 1\n 215 100\n");
        w.Press("_Shop", "粮市");
        // The sell cap is the 800 food above the HP, and nothing is sold until the slider moves.
        w.Shows("_price_Text: 当前粮价: 1.5", "_trend_Text: 下次趋势: 上涨", "_limit_Text: 今日买入: 100/500", "_sell_Text: 0/800");
        w.Press("slide _sell_Slider 0.25", "_foodSell_btn");
        // A quarter of 800 is 200 food; 200 × 1.5 = 300 silver, so silver goes 4020 + 300 = 4320.
        w.Shows("dialog: 成功卖出200粮草，获得300银币.", "_food_Num: 600", "_silver_Num: 4320");
        w.Press("slide _normal_Slider 0.5", "_foodBuy_btn");
        // Half of the 400 still buyable today (500 − 100) is 200 food at 300 silver. The day's
        // count goes 100 + 200 = 300.
        w.Shows("dialog: 成功买入200粮草,花费300银币", "_food_Num: 800", "_silver_Num: 4020", "_limit_Text: 今日买入: 300/500");
        Assert.Equal("1:", Sent(w, 214));
        // The sell body is 200 (0xC8) then the price 150 (0x96), both little-endian. The buy body
        // carries the same two values followed by four more zero bytes.
        Assert.Equal("1:C800000096000000", Sent(w, 114));
        Assert.Equal("1:C80000009600000000000000", Sent(w, 215));
    }

    [Fact]
    public void MarketFoodIsNotSoldUnderAHundredOverTheHp()
    {
        using World w = City(Prices, Logon.Replace("dwFoods=950", "dwFoods=240"));
        w.Press("_Shop", "粮市");
        w.Shows("_sell_Text: 0/90");
        w.Press("slide _sell_Slider 1", "_foodSell_btn");
        w.Shows("dialog: 卖出粮草最低不能小于100粮草", "_food_Num: 90");
        Assert.Equal("", Sent(w, 114));
    }

    [Fact]
    public void AltarMagicClaimedUpIsRefused()
    {
        using World w = City("on 205 1\n 205 102\n");
        w.Press("_Altar", "领取魔法");
        w.Shows("dialog: 今日剩余领取次数已用完!", "_magic_Num: 61");
    }

    // Four more slots for 30 gold: the bag (a row of four, two items held) gets its second row.
    [Fact]
    public void FourBagSlotsAreBoughtForThirtyGold()
    {
        using World w = City("on 107 1\n 107 100\n", Logon, "on 213 11\n 108 102 CMD_GR_BagSpaceSave dwBagSpace=4\n"
            + " 108 100 CMD_GR_ItemInf dwItemId=5 byteBagPos=108\n 108 100 CMD_GR_ItemInf dwItemId=8 byteBagPos=109\n 108 101\n");
        w.Press("_bagSpace", "BagSpace/_ShowDiaEnterButton");
        // Gold falls 310 − 30 = 280. The two held items now sit in 4 + 4 = 8 slots.
        w.Shows("dialog: 购买背包成功,消耗[30]金币", "_gold_Num: 280", "_Bag_Text_Num: 2/8");
        Assert.Equal("1:", Sent(w, 107));
        Assert.Equal(8u, GameDatas.tServerUserData.cmd_gr_BagSpceSave.dwBagSpace);
    }

    [Fact]
    public void NoBagSlotsAreSoldOverTheCap()
    {
        using World w = City("", Logon, "on 213 11\n 108 102 CMD_GR_BagSpaceSave dwBagSpace=48\n");
        w.Press("_bagSpace");
        w.Shows("dialog: 已经达到背包容量上限");
        Assert.Equal("", Sent(w, 107));
    }

    // Nothing in the City reaches the top-up (no control, no caller): its request, sent as its code would, gets
    // a reply that is only logged.
    [Fact]
    public void AnHpTopUpReplyIsOnlyLogged()
    {
        using World w = City("on 112 1\n 112 100 CMD_GR_ReplenishResult dwCost=30 dwGain=3\n");
        List<string> log = new List<string>();
        Debug.output = s => log.Add(s);
        // The top-up is called directly, and the test waits on the logged line that carries the
        // reply's dwGain of 3.
        w.Find<Replenish>().CmdToServer(1);
        w.Until(() => log.Contains(" 补血 实际领取到的数量 3"));
        Assert.Equal("1:", Sent(w, 112));
        // Food is untouched at 800 despite the reply's dwCost of 30.
        Assert.Contains("_food_Num: 800\n", w.player.Show());
    }
}
