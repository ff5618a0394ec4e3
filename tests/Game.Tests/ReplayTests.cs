// The battle replay (FightFactoryMgr and its managers) and its results (View_Result_Bg, View_Single, View_More,
// LoseNote), reached from a mail's battle report, a challenge on the world map, a stage fight and a team fight.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class ReplayTests
{
    // Game data: the passive skill 501 (type 5, animation 7001) and the buff 2's effect (skill 90201, animation 8001).
    static readonly string[] Rows = { "8 tagData_SkillInfo cbSkillId=501 cbSkillType=5 SkillAction=7001", "8 tagData_SkillInfo cbSkillId=90201 SkillAction=8001" };

    // The mailbox: system mail 6 with battle report 77.
    const string Mail = "on 15 2\n 15 102 CMD_GR_EmailListInfo dwEmailID=6 cbListType=1 szSendTime=\"2015-06-02\" szTitle=\"Report\" cbState=1\n 15 103\n"
        + "on 15 4\n 15 108\non 15 3 CMD_GR_EmailInfo dwEmailID=6\n 15 104 CMD_GR_EmailInfoData dwEmailID=6 szPlayerName=\"GM\" cbType=1 cbState=1 dwBattleId=77\n";

    static byte[] Bytes(object o) { return o is byte b ? new[] { b } : GameTools.StructToBytes(o); }

    static PLAYERINFO Fighter(string name, sbyte sit, byte type, byte level, uint hp)
    {
        byte[] text = new byte[32];
        Encoding.Unicode.GetBytes(name).CopyTo(text, 0);
        return new PLAYERINFO { szPlayerName = text, sit = sit, userlv = level, usertype = type, skillid = new uint[5], HP = hp, MaxHp = hp, MP = 50, MaxMp = 50 };
    }

    // The fight stream in two chunks (230/100), as the server sends it: two fighters, Me (seat -1, a warrior) and Bob (seat 1,
    // a boxer); round one Me hits Bob for 30 while a buff lands on Bob and Bob's passive fires, round two Bob hits Me for 20.
    static string Stream()
    {
        byte[] all = new object[] { (byte)2, Fighter("Me", -1, 1, 12, 100), Fighter("Bob", 1, 2, 20, 80),
            new FIGHT { sit = -1, skillid = 101, numcount = 1, bufcount = 1, psvcount = 1 }, new BUFFSAND { id = 2, sit = 1 },
            new HITSAND { sit = 1, hitnum = -30000 }, new PSVSKILL { sit = 1, passiveid = 501 },
            new FIGHT { sit = 1, skillid = 201, numcount = 1 }, new HITSAND { sit = -1, hitnum = -20000 } }.SelectMany(Bytes).ToArray();
        return " 230 100 hex " + Convert.ToHexString(all, 0, 100) + "\n 230 100 hex " + Convert.ToHexString(all, 100, all.Length - 100) + "\n";
    }

    static World City(string replies, params string[] rows)
    {
        World w = new World(World.CityReplies("normalMission.cbMainJobLine=70 dwUserID=42 dwLevel=12 dwFoods=500 szPlayerName=\"Me\" cbCityNumber=3 buildingInfo.cbMainLevel=15",
            Rows.Concat(rows).ToArray()) + Mail + replies);
        w.EnterCity();
        return w;
    }

    static void Press(World w, params string[] names)
    {
        foreach (string name in names)
        {
            w.Until(() => !w.player.Show().Contains("(locked)"));
            w.player.Do("press " + name);
            w.player.Frames(3);
        }
    }

    // Runs until the line shows, gathering each line shown on the way (the hit numbers come and go).
    static HashSet<string> Until(World w, string line)
    {
        HashSet<string> seen = new HashSet<string>();
        w.Until(() => { seen.UnionWith(w.player.Show().Split('\n')); return seen.Contains(line); }, 20);
        return seen;
    }

    static ActorAttribute Seat(int sit)
    {
        FightFactoryMgr fight = FightFactoryMgr.m_instance;
        return (sit < 0 ? fight.actors_Self_Mgr.actors_leftAnim[-sit - 1] : fight.actors_Self_Mgr.actors_rightAnim[sit - 1]).GetComponent<ActorAttribute>();
    }

    [Fact]
    public void AMailsBattleReportPlaysTheStreamToItsEndAndShowsTheResult()
    {
        using World w = City("on 230 19\n" + Stream() + " 230 112 SANDRESULT winner=1 hpuse=20 emyhpuse=30 popularity=1502 getenergy=4 honor=9\n");
        Press(w, "_primyEmailButton", "_Email_Navigation_Btns1", "ItemButton 1", "_FightSytemBtn");
        HashSet<string> seen = Until(w, "panel: _View_Result_Bg_Panel");
        Assert.Equal(new object[] { "Me", "Warrior2", 80, "Bob", "Boxer2", 50 }, new object[] { Seat(-1).actorName, Seat(-1).actorType + Seat(-1).actorTypeJB,
            Seat(-1).actorCurrentHp, Seat(1).actorName, Seat(1).actorType + Seat(1).actorTypeJB, Seat(1).actorCurrentHp });
        Assert.True(Seat(1).transform.localScale.x < 0);
        foreach (string line in new[] { "result(Clone): -30", "result(Clone): -20", "roundCountText: 2", "selfHp: 20", "difangHp: 30",
            "shengwang: 15(吴国)", "nengliang: 4", "honor: 9", "panel: _View_Single_Panel" })
        {
            Assert.Contains(line, seen);
        }
        // a recorded fight's result is shown, the resource bar left as it was
        Assert.DoesNotContain("_energy_Num: 4", seen);
        w.Shows("_energy_Num: 0", "_honor_Num: 0", "_food_Num: 500");
        Assert.Empty(FightFactoryMgr.m_queue);
        // its exit: back to the mail, the fighters cleared, the replay's counters reset
        Press(w, "View_Result_Bg/quedingBtn");
        w.player.Do("sleep 2.5");
        Assert.Contains("panel: _Email_Look_Panel\n", w.player.Show());
        Assert.DoesNotContain("panel: _View_Fight_Panel", w.player.Show());
        Assert.Contains("roundCountText: 1\n", w.player.Show());
        Assert.Empty(GameObject.FindGameObjectsWithTag("anim"));
    }

    [Fact]
    public void AChallengeFromTheWorldMapReachesTheSameReplayAndItsLossGoesBackToTheArea()
    {
        using World w = City("on 16 2 CMD_GR_BuildingArea dwCityNumber=5 dwCityPage=0\n 16 102 CMD_GR_BuildingAreaInfo dwUserID=77 wCityPos=5 dwLevel=20 bOccid=2 bCanBeAtk=1 dwCount=45 szPlayerName=\"Bob\"\n 16 108\n"
            + "on 16 5 CMD_GR_BuildingInfo dwUserID=77\n 16 103 CMD_GR_BuildingUserInfo dwUserID=77 cbOccupation=2 dwLevel=20\n"
            + "on 230 8\n" + Stream() + " 230 112 SANDRESULT winner=0 hpuse=20 emyhpuse=30\n",
            "24 tagData_WorldInfo dwID=3 dwLevel=10 dwCountryID=1", "24 tagData_WorldInfo dwID=5 dwLevel=11 dwCountryID=1");
        Press(w, "_Word_Btn", "_WordCityBtns4", "_lookArnaCity");
        Until(w, "_AreaNames4: Bob");
        Press(w, "_AreaButtons4", "_LookAreaBtn");
        Until(w, "_NameInfo: Bob");
        Press(w, "_AttackAreaBtn");
        HashSet<string> seen = Until(w, "panel: _View_Result_Bg_Panel");
        Assert.Equal(new object[] { "Me", 80, "Bob", 50 }, new object[] { Seat(-1).actorName, Seat(-1).actorCurrentHp, Seat(1).actorName, Seat(1).actorCurrentHp });
        Assert.Contains("result(Clone): -20", seen);
        Assert.Contains("selfHp: 20", seen);
        Assert.Equal("_View_zhandoujiesuan/1", w.Find<View_Result_Bg>().winOrLose.renderer.material.mainTexture.name);
        Assert.True(TaskRemind.AttActorIsWin);
        // a lost challenge's close: back to the city's plot page and the world map, no advice popup
        Press(w, "View_Result_Bg/closeBtn");
        w.player.Do("sleep 2.5");
        string shown = w.player.Show();
        Assert.Contains("panel: _AreaCity_Panel\n", shown);
        Assert.Contains("panel: _World_Back_Panel\n", shown);
        Assert.DoesNotContain("panel: _View_Fight_Panel", shown);
        Assert.DoesNotContain("LoseNote", shown);
    }

    [Fact]
    public void ALostStageFightBringsTheAdvicePopupWithItsShortcutsAndItsDontShowAgain()
    {
        using World w = City("on 230 1\n" + Stream() + " 230 112 SANDRESULT winner=0 hpuse=20 emyhpuse=30\non 230 15\n 230 131 hex 00\n");
        Press(w, "JinGongLue/jingong");
        Until(w, "panel: _View_Result_Bg_Panel");
        Assert.Equal(WarType.Single, Zhengzhan.warType);
        // a lost stage's exit asks for the stage list again (230/15) and brings in the advice popup
        Press(w, "View_Result_Bg/quedingBtn");
        Until(w, "panel: _LoseNote_Panel");
        lock (w.server.Received) Assert.Equal("1 15", string.Join(" ", w.server.Received.Where(p => p.main == 230).Select(p => p.sub)));
        // a shortcut not yet open refuses with its dialog; the close asks first, and its confirm keeps the don't-show-again
        Press(w, "LoseNote/zhuanjingBtn");
        Until(w, "dialog: 角色等级大于等于13级后开启!");
        Press(w, "LoseNote/closeBtn");
        Until(w, "panel: _losenoteclose_panel");
        Assert.False(View_Result_Bg.m_instance.isShowLoseNote);
        Press(w, "LoseNote/_quedingBtn");
        w.player.Frames(5);
        Assert.DoesNotContain("panel: _LoseNote_Panel", w.player.Show());
        Assert.True(View_Result_Bg.m_instance.isShowLoseNote);
    }

    // A round whose entry hits two fighters (Me hits Bob and Cao) shows both hit numbers and plays on to the next round
    // and the result.
    [Fact]
    public void ARoundThatHitsTwoFightersPlaysOnToTheResult()
    {
        byte[] all = new object[] { (byte)3, Fighter("Me", -1, 1, 12, 100), Fighter("Bob", 1, 2, 20, 80), Fighter("Cao", 2, 2, 18, 60),
            new FIGHT { sit = -1, skillid = 101, numcount = 2 }, new HITSAND { sit = 1, hitnum = -30000 }, new HITSAND { sit = 2, hitnum = -25000 },
            new FIGHT { sit = 1, skillid = 201, numcount = 1 }, new HITSAND { sit = -1, hitnum = -20000 } }.SelectMany(Bytes).ToArray();
        using World w = City("on 230 1\n 230 100 hex " + Convert.ToHexString(all) + "\n 230 112 SANDRESULT winner=1 hpuse=20 emyhpuse=55\n");
        Press(w, "JinGongLue/jingong");
        HashSet<string> seen = Until(w, "panel: _View_Result_Bg_Panel");
        Assert.Contains("result(Clone): -30", seen);
        Assert.Contains("result(Clone): -25", seen);
        Assert.Contains("result(Clone): -20", seen);
        Assert.Contains("roundCountText: 2", seen);
        Assert.Equal(new object[] { 80, 50, 35 }, new object[] { Seat(-1).actorCurrentHp, Seat(1).actorCurrentHp, Seat(2).actorCurrentHp });
    }

    // A multi-fight result row (the assembly's own DB_GR_SAVE_TEAMSINGLE_MASSAGE2) from field, value pairs.
    static byte[] Row(params object[] pairs)
    {
        Type t = typeof(View_More).Assembly.GetType("DB_GR_SAVE_TEAMSINGLE_MASSAGE2");
        object row = Activator.CreateInstance(t);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            System.Reflection.FieldInfo f = t.GetField((string)pairs[i]);
            f.SetValue(row, pairs[i + 1] is string name ? Fighter(name, 0, 0, 0, 0).szPlayerName : Convert.ChangeType(pairs[i + 1], f.FieldType));
        }
        return GameTools.StructToBytes(row);
    }

    // A team stage (type 1) attacked from its 进攻 button: the team list, a new room, its start (230/9); the stream ends in the
    // multi-fight report 230/132 (won; my row and Guan's).
    [Fact]
    public void ATeamFightPlaysTheStreamAndShowsEachFightersRowAndTheRewards()
    {
        string room = Convert.ToHexString(GameTools.StructToBytes(new CMD_GR_PlayerList { szPlayerName = Fighter("Me", 0, 0, 0, 0).szPlayerName, w_PlayerLv = 12 }));
        string more = Convert.ToHexString(new byte[] { 1 }.Concat(Row("szPlayerName", "Me", "cbCountry", 3, "w_PlayerLv", 12, "dwGetenergy", 4, "honor", 9,
            "shengwang", 1502, "dwUserId", 42, "userHp", 35)).Concat(Row("szPlayerName", "Guan", "w_PlayerLv", 14, "dwGetenergy", 6, "honor", 7, "dwUserId", 43)).ToArray());
        using World w = City("on 230 13\n 230 129\non 230 2\n 230 127 hex " + room + "\non 230 9\n" + Stream() + " 230 132 hex " + more + "\n",
            "12 tagData_StageInfo dwId=31 szName=\"Pass\" cbType=1");
        PublicBianLiang.xiaoguankaId = 31;
        Press(w, "JinGongLue/jingong", "createDuiWu", "kzPoint/kzPrefab(Clone)");
        HashSet<string> seen = Until(w, "panel: _View_More_Panel");
        Assert.Equal(WarType.More, Zhengzhan.warType);
        Assert.Equal(new object[] { 80, 50 }, new object[] { Seat(-1).actorCurrentHp, Seat(1).actorCurrentHp });
        Assert.Contains("roundCountText: 2", seen);
        w.Shows("TextName: Me\nlevel: 12\nenergy: 4\nhonor: 9\nshengwang: 15(吴国)\nTextName: Guan\nlevel: 14\nenergy: 6\nhonor: 7",
            "panel: _View_Result_Bg_Panel", "_energy_Num: 4", "_honor_Num: 9", "_food_Num: 465");
        View_Result_Bg result = w.Find<View_Result_Bg>();
        w.Until(() => result.isWinOrLose);
        Assert.Equal("_View_zhandoujiesuan/6", result.winOrLose.renderer.material.mainTexture.name);
    }

    // A team stage's recorded clear (Gonglue's replay, 230/19) ends in the multi-fight report with Guan's row before mine:
    // each row is shown, and neither touches the resource bar.
    [Fact]
    public void ARecordedTeamClearShowsEachRowAndLeavesTheResourceBar()
    {
        string clear = Convert.ToHexString(GameTools.StructToBytes(new DB_GR_BACK_StrategyRT_MSG { dwPid = 43, szPlayerName = Fighter("Guan", 0, 0, 0, 0).szPlayerName, wyear = 2015 }));
        string more = Convert.ToHexString(new byte[] { 1 }.Concat(Row("szPlayerName", "Guan", "w_PlayerLv", 14, "dwGetenergy", 6, "honor", 7, "dwUserId", 43))
            .Concat(Row("szPlayerName", "Me", "w_PlayerLv", 12, "dwGetenergy", 4, "honor", 9, "dwUserId", 42, "userHp", 35)).ToArray());
        using World w = City("on 230 7\n 230 138 hex " + clear + "\non 230 19\n" + Stream() + " 230 132 hex " + more + "\n",
            "12 tagData_StageInfo dwId=31 szName=\"Pass\" cbType=1");
        PublicBianLiang.xiaoguankaId = 31;
        PublicBianLiang.xiaoguankaType = 1;
        Press(w, "JinGongLue/gonglue", "seegonglueBtn 1");
        Until(w, "panel: _View_More_Panel");
        w.Shows("TextName: Guan\nlevel: 14\nenergy: 6", "TextName: Me\nlevel: 12\nenergy: 4", "_energy_Num: 0", "_honor_Num: 0", "_food_Num: 500");
        Assert.False(FightFactoryMgr.IsLookFightInfo);
    }

    // A won stage fight (live: its result charges the resource bar); its confirm sends nothing more (230/1 only) and
    // brings in the card flip with its prices and countdown.
    [Fact]
    public void AWonStageFightsConfirmGoesOnToTheCardFlip()
    {
        using World w = City("on 230 1\n" + Stream() + " 230 112 SANDRESULT winner=1 hpuse=20 emyhpuse=30 getenergy=4 honor=9\n", "27 tagData_UseGold Id=12 Num=5");
        Press(w, "JinGongLue/jingong");
        Until(w, "panel: _View_Result_Bg_Panel");
        w.Shows("_energy_Num: 4", "_honor_Num: 9", "_food_Num: 480");
        Press(w, "View_Result_Bg/quedingBtn");
        w.Shows("panel: _fanpai_panel", "_goldSingle: 5", "_goldnumtext: 金币数量:0");
        Assert.Matches("_daojishinumtext: 1[3-6]\n", w.player.Show());
        Assert.DoesNotContain("panel: _View_Result_Bg_Panel", w.player.Show());
        lock (w.server.Received) Assert.Equal("1", string.Join(" ", w.server.Received.Where(p => p.main == 230).Select(p => p.sub)));
        Assert.Contains(GameDatas.tServerUserData.taskStateCaches.Cast<taskStateCache>(), c => c.IsWin);
    }
}
