// The battle replay (FightFactoryMgr and its managers) and its results (View_Result_Bg, View_Single, View_More,
// LoseNote), reached from a mail's battle report and from a challenge on the world map.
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

    static World City(string replies)
    {
        World w = new World(World.CityReplies("normalMission.cbMainJobLine=70 dwUserID=42 dwLevel=12 dwFoods=500 szPlayerName=\"Me\"", Rows) + Mail + replies);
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
        foreach (string line in new[] { "result(Clone): -30", "result(Clone): -20", "roundCountText: 2", "selfHp: 20[#]", "difangHp: 30[#]",
            "shengwang: 15(吴国)[#]", "nengliang: 4[#]", "honor: 9[#]", "panel: _View_Single_Panel", "_energy_Num: 4", "_honor_Num: 9", "_food_Num: 480" })
        {
            Assert.Contains(line, seen);
        }
        Assert.Empty(FightFactoryMgr.m_queue);
        // its exit: back to the mail, the fighters cleared, the replay's counters reset
        Press(w, "View_Result_Bg/quedingBtn");
        w.player.Do("sleep 2.5");
        Assert.Contains("panel: _Email_Look_Panel\n", w.player.Show());
        Assert.DoesNotContain("panel: _View_Fight_Panel", w.player.Show());
        Assert.Contains("roundCountText: 1\n", w.player.Show());
        Assert.Empty(GameObject.FindGameObjectsWithTag("anim"));
    }
}
