// The events frame (HuoDongFrame 247) and its tabs: the event reward (HuoDongJiangLi 248), the friend reward
// (HaoYouJiangLi 249, its bound-friend panel _1 250 and its friend-ID panel _2 251) and the prize wheel (ZhuanPan 252).
// Their requests go out as main 230 (ClientToServer); the replies reach Zhengzhan (230), which routes them on.
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests
{
    // The event's text, and the friend gift: 100 silver, 5 gold and item 9 ("Ring", durability 30) for the system box's slot 7.
    const string EventText = "on 230 31\n 230 166 CMD_GR_ACTGiftBack1 GiftInfo=\"Ten gold today\"\n";
    const string Gift = "UserId=4242 Silver=100 Gold=5 ItmId=9 ItmPos=7";
    const string FriendTab = "on 230 28\n 230 162 CMD_GR_SeeFdGift " + Gift + "\n";
    const string Wheel = "on 230 22\n 230 146 DB_GR_BACK_SEEIFTPOINT dwPointNum=250 GiftName=\"*Ring&x@two\" Num1=1 Num2=2 Num3=3 Num4=4 Num5=5"
        + " Num6=6 Num7=7 Num8=80 Num9=9\n";

    // In the City with 300 gold and 5000 silver (the event reward still to claim), the item's row synced; then the replies given.
    static World City(string replies)
    {
        World w = new World(World.CityReplies("dwGolds=300 dwSilvers=5000 HaveACTGift=1 normalMission.cbMainJobLine=70",
            "5 tagData_ItemInfo dwId=9 szName=\"Ring\" wDurability=30") + replies);
        w.EnterCity();
        return w;
    }

    // Opens the events frame on its event tab (the event's text fetched), then presses the tab given.
    static void Open(World w, string tab = null)
    {
        w.Press("huodongBtn");
        w.Shows("panel: _huodongframe_panel", "_huodongText: Ten gold today");
        if (tab != null) w.Press(tab);
    }

    // The battle requests sent (main 230): each sub command, with its body in hex after a colon when it has one.
    static string Sent(World w)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == 230).Select(p => p.sub + (p.body.Length > 0 ? ":" + System.Convert.ToHexString(p.body) : "")));
    }

    [Fact]
    public void TheEventTabFetchesItsTextOnceAndItsRewardIsClaimedOnce()
    {
        using World w = City(EventText + "on 230 32\n 230 168 DB_GR_GetActGiftBack Gold=10 Silvers=200\n");
        Open(w);
        Assert.Contains("panel: _huodongjiangli_panel\n", w.player.Show());
        w.Press("_lingquBtn");
        w.Shows("dialog: 成功领取活动奖励", "_gold_Num: 310", "_silver_Num: 5200");
        w.Press("_lingquBtn", "huodongjiangliBtn");
        w.player.Frames(5);
        // opening the frame selects the event tab, whose radio asks as well: two asks, then none
        Assert.Equal("31 31 32", Sent(w));
        Assert.Equal(0, GameDatas.tServerUserData.c_gr_l.HaveACTGift);
    }

    [Fact]
    public void NoEventTodayLeavesNothingToClaimAndAClaimMadeBeforeIsRefused()
    {
        using (World w = City("on 230 31\n 230 165\n"))
        {
            w.Press("huodongBtn");
            w.Shows("_huodongText: 今日无活动奖励");
            w.Press("_lingquBtn");
            w.player.Frames(5);
            Assert.Equal("31 31", Sent(w));
        }
        using (World w = City(EventText + "on 230 32\n 230 167\n"))
        {
            Open(w);
            w.Press("_lingquBtn");
            w.Shows("dialog: 活动奖励已领取过");
            w.Press("_lingquBtn");
            w.player.Frames(5);
            Assert.Equal("31 31 32", Sent(w));
        }
    }

    [Fact]
    public void TheFriendTabShowsMyIdBindsAFriendAndClaimsTheGift()
    {
        using World w = City(EventText + FriendTab + "on 230 29\n 230 163 CHANGETOINT ERRORCODE=0\n"
            + "on 230 30\n 230 164 CMD_GR_SeeFdGift " + Gift + " HaveFd=1 AlreadyGet=1\n");
        Open(w, "haoyoujiangliBtn");
        w.Shows("idText: 我的ID : 4242", "infoText: 只能填写一名好友ID,奖励仅限领取一次.\n礼包内容: \n银币:100.金币:5.物品:Ring.", "panel: _haoyoujiangli_2_panel");
        w.player.Do("type inputText 77");
        w.Press("quedingBtn");
        w.Shows("dialog: 添加好友成功", "panel: _haoyoujiangli_1_panel",
            "infoText: 您已经成功填写了好友的ID!只能填写一名好友ID, 奖励仅限领取一次.您的好友也可领取相同奖励!\n礼包内容: 银币:100.金币:5.物品:Ring.");
        w.Press("lingquBtn");
        w.Shows("dialog: 好友奖励领取成功", "_gold_Num: 305", "_silver_Num: 5100");
        Assert.Equal("31 31 28 29:4D000000 30", Sent(w));
        CMD_GR_ItemInf item = GameDatas.tServerUserData.c_gr_iteminf[7];
        Assert.Equal((9u, 30, 172800u), (item.dwItemId, (int)item.wDurability, item.dwStandSecond));
    }

    [Fact]
    public void AFriendIdMustBeGivenABindCanBeRefusedAndNoGiftWithoutAFriend()
    {
        using World w = City(EventText + FriendTab + "on 230 29\n 230 163 CHANGETOINT ERRORCODE=2\n"
            + "on 230 30\n 230 164 CMD_GR_SeeFdGift " + Gift + "\n");
        Open(w, "haoyoujiangliBtn");
        w.Press("quedingBtn");
        w.Shows("dialog: 输入的ID格式不正确");
        w.player.Do("type inputText 77");
        w.Press("quedingBtn");
        w.Shows("dialog: 该玩家不存在", "panel: _haoyoujiangli_2_panel");
        w.Press("lingquBtn");
        w.Shows("dialog: 奖励领取失败,请正确添加好友", "_silver_Num: 5000");
        w.Press("lingquBtn");
        w.Until(() => Sent(w).EndsWith("30 30"));
        Assert.Equal("31 31 28 29:4D000000 30 30", Sent(w));
    }

    [Fact]
    public void TheWheelShowsThePointsAndASpinPaysItsSlot()
    {
        using World w = City(EventText + Wheel + "on 230 23\n 230 147 DB_GR_BACK_GETGIFT cbType=8\n");
        Open(w, "zhuanpanBtn");
        w.Shows("goodsLabels7: 80", "panel: _zhuanpan_panel", "panel: _huodongframe_panel");
        Assert.Contains("我的积分总数 : 250", w.player.Show());
        Assert.Contains("剩余抽奖次数 : 2", w.player.Show());
        // the wheel turns some ten seconds of game time: the engine's clock runs ten times as fast
        Time.timeScale = 10f;
        w.Press("_startBtn", "huodongjiangliBtn");
        Assert.Contains("panel: _zhuanpan_panel\n", w.player.Show());
        w.Shows("_silver_Num: 5080");
        Time.timeScale = 1f;
        w.Shows("dialog: 获得银币80");
        Assert.Contains("剩余抽奖次数 : 1", w.player.Show());
        w.Press("huodongjiangliBtn", "zhuanpanBtn");
        w.Shows("panel: _zhuanpan_panel");
        Assert.Equal("31 31 22 23", Sent(w));
    }

    [Fact]
    public void ASpinWithTooFewPointsIsRefused()
    {
        using World w = City(EventText + Wheel + "on 230 23\n 230 148\n");
        Open(w, "zhuanpanBtn");
        w.Press("_startBtn");
        w.Shows("dialog: 积分不足");
        w.Press("_startBtn");
        w.Until(() => Sent(w).EndsWith("23 23"));
        Assert.Contains("我的积分总数 : 250", w.player.Show());
    }
}
