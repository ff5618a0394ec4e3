// College (entity 20: skills, talents, exclusive skills) and Fruition (entity 203: achievements) in the City.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollegeTests
{
    // The game server's log in with these CMD_GR_LogonSuccess fields, the sync of these tables ("id rows…" blocks:
    // version 1 for each), and the City's task-slot queries.
    static string Replies(string logon, params string[] tables)
    {
        string r = World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 " + logon + "\non 13 1\n 13 100 CMD_GR_DataVarInfo";
        // Each table string starts with its id, and the data-version reply marks szVar[id - 1] as
        // 1. For Talents (id 7) this writes szVar[6]=1.
        foreach (string t in tables) r += " szVar[" + (int.Parse(t.Split(' ')[0]) - 1) + "]=1";
        r += "\n";
        foreach (string t in tables)
        {
            string id = t.Split(' ')[0];
            // Substring(id.Length) keeps the leading newline and the rows. Each block therefore
            // reads as the "on 13 2 CMD_GR_Data dwID=…" trigger, the table's rows, then a closing
            // 13 150 reply.
            r += "on 13 2 CMD_GR_Data dwID=" + id + "\n" + t.Substring(id.Length) + " 13 150\n";
        }
        // Scripts the City's task-slot query (main 213, sub 11) and its sub 101 answer.
        return r + "on 213 11\n 213 101\n";
    }

    /// <summary>
    /// Four rows. The achievements test below expects 40 points in total and 10 for each finished
    /// row, so changing the row count changes those expected numbers.
    /// </summary>
    const string Achievements = "3\n 13 103 tagData_AchvmntInfo dwId=1 szName=\"First blood\" szDescription=\"Win a fight\"\n"
        + " 13 103 tagData_AchvmntInfo dwId=2 szName=\"Builder\" szDescription=\"Raise a building\"\n"
        + " 13 103 tagData_AchvmntInfo dwId=3 szName=\"Scholar\" szDescription=\"Learn a skill\"\n"
        + " 13 103 tagData_AchvmntInfo dwId=4 szName=\"Rich\" szDescription=\"Hold 1000 gold\"\n";

    // Occupation 1: talents 2-4 of its five, skills of the base talent (1) and the exclusive talent (5); gold prices 10 and 11.
    const string Talents = "7\n 13 107 tagData_TalentInfo cbTalentId=2 cbOccupationId=1 szTalentName=\"Slayer\" szTalentDescrib=\"Hits hard\"\n"
        + " 13 107 tagData_TalentInfo cbTalentId=3 cbOccupationId=1 szTalentName=\"Savior\" szTalentDescrib=\"Guards all\"\n";
    /// <summary>
    /// Slash (1101 and 1102) and Guard (1201) belong to the base talent. Fury, Calm and Storm
    /// belong to talent 5 and need player level 13, which the level-15 player in Player meets.
    /// </summary>
    const string Skills = "8\n 13 108 tagData_SkillInfo cbSkillId=1101 OccupationId=1 szSkillName=\"Slash\" cbSkillLevel=1 cbNeedPlayerLevel=1 cbTalentId=1\n"
        + " 13 108 tagData_SkillInfo cbSkillId=1102 OccupationId=1 szSkillName=\"Slash\" cbSkillLevel=2 cbNeedPlayerLevel=1 cbTalentId=1 dwTuition=100\n"
        + " 13 108 tagData_SkillInfo cbSkillId=1201 OccupationId=1 szSkillName=\"Guard\" cbSkillLevel=1 cbNeedPlayerLevel=1 cbTalentId=1 dwTuition=200\n"
        + " 13 108 tagData_SkillInfo cbSkillId=1501 OccupationId=1 szSkillName=\"Fury\" cbSkillLevel=100 cbNeedPlayerLevel=13 cbTalentId=5\n"
        + " 13 108 tagData_SkillInfo cbSkillId=1601 OccupationId=1 szSkillName=\"Calm\" cbSkillLevel=100 cbNeedPlayerLevel=13 cbTalentId=5\n"
        + " 13 108 tagData_SkillInfo cbSkillId=1701 OccupationId=1 szSkillName=\"Storm\" cbSkillLevel=100 cbNeedPlayerLevel=13 cbTalentId=5\n";
    /// <summary>
    /// Id 10 costs 50 and id 11 costs 10. The tests expect an exclusive skill to cost 50 gold and a
    /// talent 10 gold, out of the 300 in Player.
    /// </summary>
    const string Gold = "27\n 13 127 tagData_UseGold Id=10 Num=50\n 13 127 tagData_UseGold Id=11 Num=10\n";
    /// <summary>
    /// Level 15 with 300 gold and 5000 silver. Guard's tuition of 200 leaves the 4800 silver the
    /// learning test waits for.
    /// </summary>
    const string Player = "dwLevel=15 dwGolds=300 dwSilvers=5000 buildingInfo.cbCollegeLevel=10 normalMission.cbMainJobLine=5";
    /// <summary>
    /// Scripted answer to the skill list request (main 20, sub 1): Slash at level 1 is learned and
    /// equipped in slot 0, closed by sub 101.
    /// </summary>
    const string SkillInfo = "on 20 1\n 20 100 CMD_GR_SkillInfo skillSave.cbId=1101 skillSave.cbLevel=1\n 20 101 CMD_GR_SkillInfoEnd equipSkill[0]=1101\n";


    /// <summary>
    /// Every College test shares the Player, Talents, Skills and Gold setup; only the extra replies
    /// passed in differ.
    /// </summary>
    static World College(string replies, List<string> log)
    {
        World w = new World(Replies(Player, Talents, Skills, Gold) + replies);
        Debug.output = s => log.Add(s);
        w.EnterCity();
        return w;
    }

    static string Sent(World w, int main)
    {
        // Reads Received under its lock and renders each packet of that main id as "sub:hexbody"
        // in arrival order; a packet without a body gives "sub:".
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + System.Convert.ToHexString(p.body)));
    }

    // The skill list (the small fight's adjust button opens it), then learning the table's second skill.
    [Fact]
    public void LearningASkillSendsItAndShowsItWithTheTuitionPaid()
    {
        List<string> log = new List<string>();
        using (World w = College(SkillInfo + "on 20 2\n 20 103 CMD_GR_SkillInfo skillSave.cbId=1201 skillSave.cbLevel=1\n", log))
        {
            w.player.Do("press tiaozheng");
            // Waits until the skill panel shows and no "(locked)" marker remains before pressing
            // anything on it.
            w.Until(() => w.player.Show().Contains("panel: _Ji_Neng_Panel\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press _btns1");
            w.player.Do("press _Ji_Neng_Learn");
            w.Until(() => w.player.Show().Contains("_silver_Num: 4800\n") && !w.player.Show().Contains("(locked)"));
            // Sub 1 has no body and is the list request. Sub 2 carries 1201 (0x04B1) and level 1
            // as little-endian 32-bit values, so _btns1 selects Guard.
            Assert.Equal("1: 2:B104000001000000", Sent(w, 20));
            Assert.Contains("SpriteText: Guard\nSpriteText: 等级: 1\n", w.player.Show());
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    [Fact]
    public void LearningATalentAsksForTheGoldThenShowsTheNewTalent()
    {
        // The sub 3 answer is an empty CMD_GR_TalentlInfo, so no talent is chosen yet. The learn
        // request sub 4 is answered with 104.
        using (World w = College(SkillInfo + "on 20 3\n 20 102 CMD_GR_TalentlInfo\non 20 4\n 20 104\n", new List<string>()))
        {
            w.player.Do("press tiaozheng");
            w.Until(() => w.player.Show().Contains("panel: _Ji_Neng_Panel\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press _Magic_Navigation_Btns1");
            w.Until(() => w.player.Show().Contains("_currTalentName: 您尚未选择任何天赋\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press TalentBtns0");
            w.player.Do("press _talent_learn");
            // The confirmation shows before anything is sent; sub 4 appears in Sent only after
            // _enterButton is pressed.
            Assert.Contains("_TwoEnterText: 你确认要花费10金币,学习Slayer天赋吗?\n", w.player.Show());
            w.player.Do("press College/_enterButton");
            w.Until(() => w.player.Show().Contains("_currTalentName: 当前天赋:Slayer\n") && !w.player.Show().Contains("(locked)"));
            // 4:02000000 is talent id 2, Slayer. The gold bar shows 300 less the 10-gold price,
            // which is 290.
            Assert.Equal("1: 3: 4:02000000", Sent(w, 20));
            Assert.Contains("_gold_Num: 290\n", w.player.Show());
        }
    }

    [Fact]
    public void ClearingTheEquippedSkillsEmptiesEverySlot()
    {
        using (World w = College(SkillInfo + "on 20 7\n 20 107\n", new List<string>()))
        {
            w.player.Do("press tiaozheng");
            // Waits for the list request to go out, so the clear below is the next send on main
            // 20.
            w.Until(() => !w.player.Show().Contains("(locked)") && Sent(w, 20) == "1:");
            w.player.Do("press CleanSkills");
            // Success is read from the shared GameDatas store: slot 0 held 1101 and becomes 0 once
            // the 107 reply is handled.
            w.Until(() => GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[0] == 0 && !w.player.Show().Contains("(locked)"));
            Assert.Equal("1: 7:", Sent(w, 20));
        }
    }

    // The exclusive page's first group (Fury, Calm, Storm at level 13), learning Fury for 50 gold.
    [Fact]
    public void LearningAnExclusiveSkillAsksForTheGoldThenKeepsIt()
    {
        List<string> log = new List<string>();
        using (World w = College(SkillInfo + "on 20 5\n 20 105 CMD_GR_SkillInfo skillSave.cbId=1501 skillSave.cbLevel=100\n", log))
        {
            w.player.Do("press tiaozheng");
            w.Until(() => w.player.Show().Contains("panel: _Ji_Neng_Panel\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press _Magic_Navigation_Btns3");
            w.Until(() => !w.player.Show().Contains("(locked)"));
            w.player.Do("press _oneSzGroup0");
            w.player.Do("press _ZsLearingButton");
            Assert.Contains("_TwoEnterText: 你确认要花费50金币,学习Fury专属技能吗?\n", w.player.Show());
            w.player.Do("press College/_enterButton");
            w.Until(() => w.player.Show().Contains("_gold_Num: 250\n") && !w.player.Show().Contains("(locked)"));
            // The body carries 1501 (0x05DD) and level 100, matching the 105 reply; 300 - 50
            // leaves the 250 gold waited for above.
            Assert.Equal("1: 5:DD05000064000000", Sent(w, 20));
            Assert.Contains(GameDatas.tServerUserData.c_gr_SkillInfo.Cast<CMD_GR_SkillInfo>(), s => s.skillSave.cbId == 1501);
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    // Guard, learned, dragged from the skill table onto the second slot.
    [Fact]
    public void DraggingASkillOntoASlotEquipsIt()
    {
        List<string> log = new List<string>();
        // Inserts a Guard row before the 101 end marker, so Guard is already learned when the
        // panel opens.
        using (World w = College(SkillInfo.Replace(" 20 101", " 20 100 CMD_GR_SkillInfo skillSave.cbId=1201 skillSave.cbLevel=1\n 20 101") + "on 20 6\n 20 106\n", log))
        {
            w.player.Do("press tiaozheng");
            w.Until(() => w.player.Show().Contains("panel: _Ji_Neng_Panel\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press _btns1");
            w.player.Do("drag _btns1 SkillBtns1");
            w.Until(() => GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill[1] == 1201 && !w.player.Show().Contains("(locked)"));
            Assert.Equal("1: 6:B1040000FF010000", Sent(w, 20));
            // Checks the slot sprite's renderer, so the equip has to reach the UI and not only
            // GameDatas.
            Assert.True(w.Find<College>().SkillBtns[1].GetComponent<EquipSkillItem>()._sprite.renderer.enabled);
            Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        }
    }

    [Fact]
    public void TheTalentHelpShowsItsText()
    {
        // No extra replies: the help text needs no server exchange.
        using (World w = College("", new List<string>()))
        {
            w.player.Do("press _talentHelp");
            Assert.Contains("button: 什么是天赋?\n当玩家等级和试炼谷等级都达到10级时", w.player.Show());
        }
    }

    [Fact]
    public void ARefusedLearnShowsItsDialogAndUnlocks()
    {
        // lErrorCode=1 brings up the not-enough-silver dialog; silver stays at 5000 because no
        // tuition is taken.
        using (World w = College(SkillInfo + "on 20 2\n 20 108 CMD_GR_CollegeError lErrorCode=1\n", new List<string>()))
        {
            w.player.Do("press tiaozheng");
            w.Until(() => w.player.Show().Contains("panel: _Ji_Neng_Panel\n") && !w.player.Show().Contains("(locked)"));
            w.player.Do("press _btns1");
            w.player.Do("press _Ji_Neng_Learn");
            w.Until(() => w.player.Show().Contains("dialog: 银币不足!\n") && !w.player.Show().Contains("(locked)"));
            Assert.Contains("_silver_Num: 5000\n", w.player.Show());
        }
    }

    // Achievements 1 and 3 of four finished: 20 of 40 points, the rows' points, the first row's finish time.
    [Fact]
    public void AchievementsShowTheirPointsBarAndFinishTime()
    {
        // Builds the replies without Player and without the College tables. dwUserID=42 comes back
        // as the request body 2A000000, which is 42 little-endian.
        using (World w = new World(Replies("dwUserID=42", Achievements) + "on 203 1\n 203 1 CMD_GR_FruitionInfo cbFruitionId=1 szFinishedTime=\"2015-06-01 10:00\"\n"
            + " 203 1 CMD_GR_FruitionInfo cbFruitionId=3 szFinishedTime=\"2015-06-02 11:00\"\n 203 2\n"))
        {
            w.EnterCity();
            w.player.Do("press frnButton");
            // Two of four finished at 10 points each gives 20/40, which the bar shows as 50%.
            w.Until(() => w.player.Show().Contains("_finishText: 20/40\n") && !w.player.Show().Contains("(locked)"));
            Assert.Equal("1:2A000000", Sent(w, 203));
            string shown = w.player.Show();
            Assert.Contains("_frnBarText: 50%\n", shown);
            Assert.Contains("_frnDta: Win a fight\n_frnTimeDta: 2015-06-01 10:00\n", shown);
            Assert.Contains("_Name: First blood\n_Num: 10\n_Name: Builder\n_Num: 0\n_Name: Scholar\n_Num: 10\n_Name: Rich\n_Num: 0\n", shown);
        }
    }

    [Fact]
    public void AnAchievementErrorUnlocksWithoutAList()
    {
        // The sub 4 error reply brings no rows, so the totals stay at 0/40 and no names are shown.
        using (World w = new World(Replies("dwUserID=42", Achievements) + "on 203 1\n 203 4 CMD_GR_FruitionError dwErrorID=1\n"))
        {
            w.EnterCity();
            w.player.Do("press frnButton");
            w.Until(() => Sent(w, 203) == "1:2A000000" && !w.player.Show().Contains("(locked)"));
            Assert.Contains("_finishText: 0/40\n", w.player.Show());
            Assert.DoesNotContain("_Name: First blood", w.player.Show());
        }
    }
}
