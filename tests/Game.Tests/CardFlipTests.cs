// The card flip after a won stage fight (FanPai 253): peek one card or all of them for gold, flip one for its reward,
// the countdowns, back to the stage map. Its requests leave as main 230; Zhengzhan hands the replies on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardFlipTests
{
    // Six cards of the flip reply 171 (GiftCard: type byte, three bytes of padding, count): card 0 40 gold, card 1 the
    // Axe (equipment 5), then silver, food, magic, energy.
    const string Cards = "0100000028000000" + "0000000005000000" + "0200000064000000" + "0300000010000000" + "0400000005000000" + "0500000003000000";

    // A player with 300 gold; peeking costs 5 gold a card, 20 for all (DT_UseGold 12 and 13); the Axe's durability is 40.
    static World Flip(string replies, List<string> log)
    {
        World w = new World(World.CityReplies("dwGolds=300 normalMission.cbMainJobLine=70", "27 tagData_UseGold Id=12 Num=5",
            "27 tagData_UseGold Id=13 Num=20", "5 tagData_ItemInfo dwId=5 szName=\"Axe\" wDurability=40") + replies);
        Debug.output = s => log.Add(s);
        w.EnterCity();
        // a single fight on stage 3 won, its result shown, then confirmed
        Zhengzhan.warType = WarType.Single;
        PublicBianLiang.fubenId = 3;
        MessageDispatcher.Instance().DispatchMessage(0f, -1, 242, 11, null, (byte)1, null);
        w.player.Do("press View_Result_Bg/quedingBtn");
        w.Until(() => w.player.Show().Contains("_goldnumtext: 金币数量:300\n"));
        return w;
    }

    static string Sent(World w, int main)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + System.Convert.ToHexString(p.body)));
    }

    [Fact]
    public void APeekedCardCostsGoldAndAFlippedCardPaysItsRewardThenTheMapComesBack()
    {
        List<string> log = new List<string>();
        using (World w = Flip("on 230 33\n 230 169 GiftCard GiftType=2 GiftNum=500\non 230 35\n 230 171 hex " + Cards + "\n", log))
        {
            Assert.Contains("_goldSingle: 5\n_goldAll: 20\n", w.player.Show());
            Assert.Matches("_daojishinumtext: 1[56]\n", w.player.Show());
            w.player.Do("press _toukanbtns2");
            w.Shows("_goldnumtext: 金币数量:295", "_gold_Num: 295", "_goodsinfo: 银币:\n    500");
            w.player.Do("press _fanpaibtns0");
            w.Shows("dialog: 获得金币:40", "_gold_Num: 335");
            Assert.Matches("_daojishinumtext: 0[0-6]\n", w.player.Show());
            w.player.Do("press FanPai/_quedingBtn");
            w.Until(() => w.player.Show().Contains("panel: _ZhengZhan_Xiao_Panel\n"));
            Assert.Equal("33:02000000 35:00000000 15:03000000", Sent(w, 230));
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    [Fact]
    public void PeekingAllCardsShowsEachForTwentyGold()
    {
        List<string> log = new List<string>();
        using (World w = Flip("on 230 34\n 230 170 hex " + Cards + "\n", log))
        {
            w.player.Do("press _quanbutoukanbtn");
            w.Shows("_goldnumtext: 金币数量:280", "_gold_Num: 280", "_goodsinfo: 金币:\n    40", "_goodsinfo: 装备:\n    Axe", "_goodsinfo: 能量:\n    3");
            Assert.Equal("34:", Sent(w, 230));
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    // The server answers the flip with the bag slot the Axe went to (174), then the cards.
    [Fact]
    public void AFlippedEquipmentCardPutsItInTheBag()
    {
        using (World w = Flip("on 230 35\n 230 174 GiftCardItemPos GiftCardPos=9\n 230 171 hex " + Cards + "\n", new List<string>()))
        {
            w.player.Do("press _fanpaibtns1");
            w.Shows("dialog: 获得物品:Axe");
            Assert.Matches("_daojishinumtext: 0[0-6]\n", w.player.Show());
            CMD_GR_ItemInf axe = GameDatas.tServerUserData.c_gr_iteminf[9];
            Assert.Equal((5u, 9, 172800u, 40), (axe.dwItemId, (int)axe.byteBagPos, axe.dwStandSecond, (int)axe.wDurability));
            Assert.Equal("35:01000000", Sent(w, 230));
        }
    }

    // A full bag (173) instead of the slot: the reward is not kept, the screen goes on to its leave countdown (Zhengzhan
    // now hands 173 on to the flip, which wrote the Axe into slot -1 and stopped there).
    [Fact]
    public void AnEquipmentCardForAFullBagIsNotKept()
    {
        List<string> log = new List<string>();
        using (World w = Flip("on 230 35\n 230 173\n 230 171 hex " + Cards + "\n", log))
        {
            w.player.Do("press _fanpaibtns1");
            w.Shows("dialog: 背包满了");
            w.Until(() => System.Text.RegularExpressions.Regex.IsMatch(w.player.Show(), "_daojishinumtext: 0[0-6]\n"));
            Assert.DoesNotContain(GameDatas.tServerUserData.c_gr_iteminf.Cast<CMD_GR_ItemInf>(), i => i.dwItemId == 5);
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    // Not enough gold for a peek (172): the dialog, and the card can be peeked again.
    [Fact]
    public void ARefusedPeekShowsItsDialogAndGivesTheCardBack()
    {
        using (World w = Flip("on 230 33\n 230 172\n", new List<string>()))
        {
            w.player.Do("press _toukanbtns4");
            w.Shows("dialog: 金币不足");
            w.player.Do("press _toukanbtns4");
            w.Until(() => Sent(w, 230) == "33:04000000 33:04000000");
            Assert.Contains("_goldnumtext: 金币数量:300\n", w.player.Show());
        }
    }
}
