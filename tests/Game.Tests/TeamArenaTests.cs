// War's team, arena and tactics screens in the City: the team list and room (CreateDuWu 234, DuiWuInfo 235, RandomSend
// 245), the arena's solo match (GeRenSai 237), the tactics (Strategy 210) and the war cooldown tip (TongYong 244).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Enters the City with a level-20 player past the tutorial and drives the arena, team, tactics and
/// war-cooldown screens against scripted server replies. Each test checks the labels shown and the
/// exact packets sent. List-type replies are built from the game's own structs: Hex turns them into
/// the reply file's hex form, Name pads a player name into a 32-byte field, and Member fills one
/// room seat. Sent flattens what the server received for one main command into "sub:body" words, so
/// a whole exchange can be compared as one string.
/// </summary>
public class TeamArenaTests
{
    const string Logon = "dwUserID=42 szPlayerName=\"Hero\" dwGolds=300 buildingInfo.cbMainLevel=20 normalMission.cbMainJobLine=70";

    static string Hex(params object[] structs)
    {
        // Each struct is serialised with GameTools.StructToBytes and the bytes are joined in
        // argument order, so a head struct has to come before the records it counts.
        return "hex " + Convert.ToHexString(structs.SelectMany(s => GameTools.StructToBytes(s)).ToArray());
    }

    static byte[] Name(string name)
    {
        // The name is written as UTF-16 into a zeroed 32-byte buffer, so up to 16 characters fit;
        // a longer name makes CopyTo throw.
        byte[] b = new byte[32];
        Encoding.Unicode.GetBytes(name).CopyTo(b, 0);
        return b;
    }

    static string Sent(World w, int main)
    {
        // The lock guards Received while the server adds to it. A packet with an empty body shows
        // as its sub number alone, e.g. "21".
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + (p.body.Length > 0 ? ":" + Convert.ToHexString(p.body) : "")));
    }

    [Fact]
    public void ArenaShowsRankCooldownTriesAndOpponentsAndChallengesOne()
    {
        // dw_Spantime 3725 seconds is 1 h 2 min 5 s, shown as the cooldown 01:02:0x; dw_MyChart 12
        // is the own rank and cb_PvpCnt 4 the tries shown.
        string list = Hex(new CMD_GR_ArenaHead { dw_Plycount = 2, dw_WarCount = 1, dw_Spantime = 3725, dw_MyChart = 12, cb_PvpCnt = 4 },
            new CMD_GR_Warinfo { dw_WarId = 9, dw_WarTime = 90, dw_WarResult = 1, w_WarChart = 11 },
            new CMD_GR_ArenaPlayer { dw_UserId = 7, szPlayerName = Name("Zhao"), w_PlayerLv = 25, dw_PvpChart = 10, cb_HeroType = 1, w_ItemLv = 40 },
            new CMD_GR_ArenaPlayer { dw_UserId = 8, szPlayerName = Name("Ma"), w_PlayerLv = 30, dw_PvpChart = 11, cb_HeroType = 6, w_ItemLv = 150 });
        // The list request (16) is answered with the list, and the challenge (8) with 152, which
        // brings up the cooldown dialog.
        using (World w = new World(World.CityReplies(Logon) + "on 230 16\n 230 133 " + list + "\non 230 8\n 230 152\n"))
        {
            w.EnterCity();
            w.player.Do("press _Arena");
            w.Until(() => w.player.Show().Contains("button: 个人赛\n"));
            w.player.Do("press 个人赛");
            w.Shows("panel: _GeRenSai_Panel", "paimingSelf: 12", "brsyNum: 4", "names0: Zhao", "levels1: Lv30", "types1: 射手", "paimings1: 11",
                "winOrLose: 赢", "paiMing: 11", "shiJian: 1小时前");
            // Only the prefix is checked, because the countdown may have ticked down from 01:02:05
            // by the time the screen is read.
            Assert.StartsWith("tiaozhanCD: 01:02:0", w.player.Show().Split('\n').Single(l => l.StartsWith("tiaozhanCD")));
            w.player.Do("press tiaozhans1");
            w.Shows("dialog: 竞技场挑战冷却中!");
            w.player.Do("press zbBtn");
            // The challenge carries the second opponent's user id 8, and the war-record button
            // sends the war id 9 from the record.
            w.Until(() => Sent(w, 230) == "16 8:08000000 19:09000000");
        }
    }

    // The arena's tries used up: the refusal shows and unlocks.
    [Fact]
    public void ArenaChallengeWithNoTriesLeft()
    {
        // Only the count and one player are set; every other field stays zero.
        string list = Hex(new CMD_GR_ArenaHead { dw_Plycount = 1 }, new CMD_GR_ArenaPlayer { dw_UserId = 7, szPlayerName = Name("Zhao"), cb_HeroType = 1 });
        // Here the challenge is answered with 137, the no-tries refusal.
        using (World w = new World(World.CityReplies(Logon) + "on 230 16\n 230 133 " + list + "\non 230 8\n 230 137\n"))
        {
            w.EnterCity();
            w.player.Do("press _Arena");
            w.Until(() => w.player.Show().Contains("button: 个人赛\n"));
            w.player.Do("press 个人赛");
            w.Shows("names0: Zhao");
            w.player.Do("press tiaozhans0");
            w.Shows("dialog: 今日竞技场挑战次数已耗尽!");
        }
    }

    static CMD_GR_PlayerList Member(string name, byte chair, byte ready = 0)
    {
        // Every seat shares level 12, equipment level 30 and hero type 2; only the name, chair and
        // ready flag differ.
        return new CMD_GR_PlayerList { szPlayerName = Name(name), w_PlayerLv = 12, w_WpLv = 30, cb_HeroType = 2, cb_HeroCountry = 1, cb_Ready = ready, cb_ChairId = chair };
    }

    // A team stage (DT_CstmsPssInf Type 1) picked on the stage list (the campaign's part), then its 进攻 button.
    static World Team(string replies)
    {
        // Stage 31 is supplied as a row of table 12, so the list has a type-1 stage to show.
        World w = new World(World.CityReplies(Logon, "12 tagData_StageInfo dwId=31 szName=\"Pass\" cbType=1") + replies);
        w.EnterCity();
        // The stage id is set before attack is pressed, so every team request carries 31
        // (1F000000).
        PublicBianLiang.xiaoguankaId = 31;
        w.player.Do("press JinGongLue/jingong");
        return w;
    }

    [Fact]
    public void TeamListCreateRoomReadyKickRobotStartAndDisband()
    {
        string list = Hex(new CMD_GR_ReturnList { szPlayerName = Name("Liu"), table_num = 4, cb_FirBattle = 1, cb_Playernum = 3 });
        string room = Hex(Member("Hero", 0), Member("Guan", 1), Member("Zhang", 2, 1));
        // The create (2) gets the three-seat room, and the kick of chair 2 (4) gets that chair's
        // removal. The start (9) gets 155, the not-ready refusal, and the disband (5) gets 119.
        using (World w = Team("on 230 13\n 230 129 " + list + "\non 230 2\n 230 127 " + room + "\non 230 4\n 230 105 CHAIR_ID chairID=2\n"
            + "on 230 9\n 230 155\non 230 5\n 230 119\n"))
        {
            w.Shows("dw_Text: Liu", "dw_or: 首次攻击", "dw_bili: 3/5");
            w.player.Do("press createDuiWu");
            w.Shows("panel: _ZhengZhan_DuiWuInfo_Panel", "names0: Hero", "names2: Zhang", "zhiyes1: 武僧", "lvs1: Lv12", "countries1: 魏国", "ILvs1: Gs30");
            Assert.Equal("Ready", w.Find<DuiYuanInfoItem>().readyBtns[2].StateName);
            // the leader waits: a robot is asked for after 5-10 s (game time, run fast here)
            Time.timeScale = 50f;
            w.Until(() => Sent(w, 230).Split(' ').Contains("21"));
            Time.timeScale = 1f;
            w.player.Do("press tirenBtnPoints1/tirenbtnPrefab(Clone)");
            w.Until(() => !w.player.Show().Contains("names2:"));
            w.player.Do("press kzPoint/kzPrefab(Clone)");
            w.Shows("dialog: 有队员未准备!");
            w.player.Do("press jiesanPoint/jiesan_lidui_prefab(Clone)");
            // The full exchange, in order: list for stage 31, create for stage 31, robot request,
            // kick of chair 2, start, disband and a fresh list.
            w.Until(() => Sent(w, 230) == "13:1F000000 2:000000001F00 21 4:02000000 9 5 13:1F000000");
            w.Shows("panel: _ZhengZhan_CreateDuiWu_Panel");
            Assert.DoesNotContain("names0:", w.player.Show());
        }
    }

    // A member joins a listed team, is told the others are ready, gets ready and leaves.
    [Fact]
    public void TeamMemberJoinsGetsReadyAndLeaves()
    {
        string list = Hex(new CMD_GR_ReturnList { szPlayerName = Name("Liu"), table_num = 4, cb_Playernum = 1 });
        // The join (3) gets the two-seat room and a 134 for chair 0, which the test then sees as
        // the leader's Ready state; the leave (5) gets 107.
        using (World w = Team("on 230 13\n 230 129 " + list + "\non 230 3\n 230 127 " + Hex(Member("Liu", 0), Member("Hero", 1)) + "\n 230 134 CHAIR_ID chairID=0\n"
            + "on 230 5\n 230 107 CHAIR_ID chairID=1\n"))
        {
            w.Shows("dw_Text: Liu");
            w.player.Do("press duiwuBtn");
            w.Shows("names1: Hero");
            DuiYuanInfoItem seats = w.Find<DuiYuanInfoItem>();
            w.Until(() => seats.readyBtns[0].StateName == "Ready");
            w.player.Do("press readyBtns1");
            w.player.Do("press liduiPoint/jiesan_lidui_prefab(Clone)");
            w.Until(() => Sent(w, 230).EndsWith(" 17 5 13:1F000000"));
            w.Shows("panel: _ZhengZhan_CreateDuiWu_Panel");
            // The join carries table 4 and stage 31; 17 is the ready and 5 the leave, after which
            // the list is requested again.
            Assert.Equal("13:1F000000 3:040000001F00 17 5 13:1F000000", Sent(w, 230));
            Assert.DoesNotContain("names1:", w.player.Show());
        }
    }

    // A full stage refuses a new team, a full team refuses a member: each dialog shows and the screen unlocks.
    [Fact]
    public void TeamCreateAndJoinRefused()
    {
        string list = Hex(new CMD_GR_ReturnList { szPlayerName = Name("Liu"), table_num = 4, cb_Playernum = 5 });
        // The create is refused with 102 and the join with 104, each with its own dialog.
        using (World w = Team("on 230 13\n 230 129 " + list + "\non 230 2\n 230 102\non 230 3\n 230 104\n"))
        {
            w.Shows("dw_bili: 5/5");
            w.player.Do("press createDuiWu");
            w.Shows("dialog: 创建失败,改团队副本队伍总数已达到上限!");
            w.player.Do("press duiwuBtn");
            w.Shows("dialog: 加入失败,该副本队伍人数已满!", "panel: _ZhengZhan_CreateDuiWu_Panel");
        }
    }

    // Tactics: locked on the enemy's highest agility, saved; then a refused save.
    [Fact]
    public void TacticsSetAndSaved()
    {
        // Each save is answered by its exact tactics bytes: 03 01 04 succeeds, 00 01 04 gets error
        // 9 and 01 01 04 gets error 3.
        using (World w = new World(World.CityReplies(Logon + " tacties=hex:010000") + "on 210 1 CMD_GR_RequestStrategy cbTactics=hex:030104\n 210 100\n"
            + "on 210 1 CMD_GR_RequestStrategy cbTactics=hex:000104\n 210 101 CMD_GR_StrategyError dwErrorID=9\n"
            + "on 210 1 CMD_GR_RequestStrategy cbTactics=hex:010104\n 210 101 CMD_GR_StrategyError dwErrorID=3\n"))
        {
            w.EnterCity();
            w.player.Do("press _StrategyBtn");
            w.player.Do("press _Targets3");
            w.player.Do("press _MinMaxs1");
            // Target 3, min/max 1 and attribute 4 give the bytes 3, 1, 4 sent with the save.
            w.player.Do("press _Attributes4");
            w.Shows("_TargetText: 您的所有攻击将根据选项不同锁定特定目标!", "_MinMaxText: 您的所有攻击将根据对方某项属性的最大值!", "_AttributeText: 您将攻击敌方敏捷值最大的目标");
            w.player.Do("press _RequestStratergy");
            w.Shows("dialog: 改变策略成功!");
            Assert.Equal(new byte[] { 3, 1, 4 }, GameDatas.tServerUserData.c_gr_l.tacties);
            w.player.Do("press _Targets0");
            w.player.Do("press _RequestStratergy");
            w.Shows("dialog: 改变策略设定出错,请重新设定!");
            // A refused save leaves the stored tactics at the last accepted 3, 1, 4.
            Assert.Equal(new byte[] { 3, 1, 4 }, GameDatas.tServerUserData.c_gr_l.tacties);
            w.player.Do("press _Targets1");
            w.player.Do("press _RequestStratergy");
            w.Shows("dialog: 改变策略设定出错,请重新设定!");
        }
    }

    // An attack in the war cooldown: the tip prices the clear (95 minutes: 2 gold) and its confirm clears it.
    [Fact]
    public void WarCooldownClearedForGold()
    {
        // The attack is answered with a 95-minute war cooldown, and the clear (405/1) with success
        // at a cost of 2 gold.
        using (World w = new World(World.CityReplies(Logon) + "on 230 1\n 230 115 ZZ_CD zhengzhanCD=95\non 405 1\n 405 100 CMD_GR_CleanCdSuccess type.dwType=5 dwCostGolds=2\n"))
        {
            w.EnterCity();
            w.player.Do("press JinGongLue/jingong");
            w.Shows("panel: _TongYong_Panel", "_warCdText: 是否花费2金币清除CD时间");
            w.player.Do("press CleanCd/_warClear_btn");
            // The gold drops from 300 to 298 and the attack panel comes back.
            w.Shows("dialog: 清除军事行动CD时间成功,消耗2金币", "_gold_Num: 298", "panel: _JinGong_GongLue_Panel");
            // The clear request carries the cooldown type 5.
            Assert.Equal("1:05000000", Sent(w, 405));
        }
    }
}
