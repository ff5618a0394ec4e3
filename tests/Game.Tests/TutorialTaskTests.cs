// The tutorial (NewUserTask 618 with the reminder TaskRemind 616 it leads through) and the task board (TaskInfo 213).
using System;
using System.Linq;
using Xunit;

public class TutorialTaskTests
{
    // Main tasks 18 and 19 and the first level-up side task (DT_TskInf rows; ResourceType '0' is silver).
    static readonly string[] Tasks = { "dwId=18 szName=\"Stage 55\" szDescription=\"Win stage 55\" cbResourceType=48 dwResourceCount=50",
        "dwId=19 szName=\"Stage 60\" szDescription=\"Win stage 60\" cbResourceType=48 dwResourceCount=70",
        "dwId=124 szName=\"Level 5\" szDescription=\"Reach level 5\" cbResourceType=54 dwResourceCount=7" };

    // The log in with these CMD_GR_LogonSuccess fields, a sync of the task table (table 1), the task slots' states
    // (main task 18 done, the rest not) and the test's own answers; then on into the City, until the nine states are in.
    static World City(string logon, string answers)
    {
        World w = new World(World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 " + logon
            + "\non 13 1\n 13 100 CMD_GR_DataVarInfo szVar[0]=1\non 13 2 CMD_GR_Data dwID=1\n"
            + string.Concat(Tasks.Select(t => " 13 101 tagData_MissionInfo " + t + "\n")) + " 13 150\n"
            + "on 213 11 CMD_GR_TaskInfo dwTaskID=18\n 213 100\non 213 11\n 213 101\n" + answers);
        w.EnterCity();
        w.Until(() => GameDatas.tServerUserData.taskInfoStateCaches.Count > 8);
        return w;
    }

    // The packets of one main command the stand-in got ("sub:body"), less the task-slot queries.
    static string Sent(World w, int main)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main && p.sub != 11).Select(p => p.sub + ":" + Convert.ToHexString(p.body)));
    }

    static string Shows(World w, string line)
    {
        w.Until(() => w.player.Show().Contains(line + "\n"), 8f);
        return w.player.Show();
    }

    // The reminder offers the claim of task 18; pressing it (once its panel is still) opens the task board.
    static void Claim(World w)
    {
        Shows(w, "_taskDescription: Win stage 55点击领取奖励");
        w.Until(() => !w.Find<TaskRemind>()._taskRemindPanel.IsTransitioning);
        w.player.Do("press TaskRemind/_taskRemindBtn");
    }

    // A player at the tutorial's first step: its arrow points at the task book; tapping it opens the reminder with the
    // step's text, the finished step is saved (230/26: Isfinish 1, State 0) and the saved reply starts step 1.
    [Fact]
    public void TheSavedStepResumesWithItsArrowAndAFinishedStepIsSavedAndTheNextBegins()
    {
        using World w = City("", "on 230 26\n 230 153\n");
        Assert.Contains("_leftText: 哟!小伙伴,请看这里!\n", Shows(w, "panel: _LeftPanel"));
        w.player.Do("press taskRemindSprite(Clone)/UIButton");
        Assert.Contains("panel: _TaskRemind_Panel\n", Shows(w, "SpriteText: 完成主线任务的好处可是大大的呢!"));
        Assert.Contains("SpriteText: 英雄此次出征,必将掀起一个崭新的时代!\n", Shows(w, "SpriteText: 英雄此次出征,必将掀起一个崭新的时代!"));
        Assert.Equal("26:010000000000", Sent(w, 230));
        Assert.Equal(1, GameDatas.tServerUserData._CMD_GR_TeachState.State);
        Assert.DoesNotContain("(locked)", w.player.Show());
    }

    // Skipping the tutorial (the skip prompt's cancel) saves step 1000, finished; the server's answer unlocks.
    [Fact]
    public void SkippingTheTutorialSavesItsLastStep()
    {
        using World w = City("", "on 230 26\n 230 154\n");
        w.player.Do("press CreateName/_cancelBtn");
        w.Until(() => Sent(w, 230) != "" && !w.player.Show().Contains("(locked)"));
        Assert.Equal("26:0100E8030000", Sent(w, 230));
        Assert.Equal(1000, GameDatas.tServerUserData._CMD_GR_TeachState.State);
    }

    // The reminder shows the main task's text and, as the server has it done, the claim; pressing it opens the task
    // board; the claim (213/2, task 18) pays the silver and the board and the reminder go on to task 19.
    [Fact]
    public void TheReminderAndTheBoardShowTheTasksStatesAndAClaimPaysAndMovesOn()
    {
        using World w = City("dwSilvers=100 normalMission.cbMainJobLine=17 State=1000 Isfinish=1", "on 213 2 CMD_GR_TaskInfo dwTaskID=18\n 213 102\n");
        Claim(w);
        string shown = Shows(w, "panel: _Task_Main_Panel");
        Assert.Contains("spriteText: Stage 55\nspriteText: Level 5\n", shown);
        Assert.Contains("_Task_Name_Result: Stage 55\n_Task_Desctiption: Win stage 55\n_Task_ITEM: 奖励银币: 50\n", shown);
        w.player.Do("press TaskInfo/_receive_btn");
        Shows(w, "dialog: 领取成功,获得50银币!");
        shown = Shows(w, "_taskDescription: Win stage 60");
        Assert.Equal("2:1200000000000000", Sent(w, 213));
        Assert.Contains("_silver_Num: 150\n", shown);
        Assert.Contains("_Task_Name_Result: Stage 60\n", shown);
        Assert.DoesNotContain("(locked)", shown);
        Assert.Equal(18, GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine);
    }

    // A refused claim shows its dialog and unlocks; nothing is paid.
    [Fact]
    public void ARefusedClaimShowsItsDialogAndUnlocks()
    {
        using World w = City("dwSilvers=100 normalMission.cbMainJobLine=17 State=1000 Isfinish=1",
            "on 213 2 CMD_GR_TaskInfo dwTaskID=18\n 213 103 CMD_GR_TaskInfoE lErrorCode=3\n");
        Claim(w);
        Shows(w, "panel: _Task_Main_Panel");
        w.player.Do("press TaskInfo/_receive_btn");
        string shown = Shows(w, "dialog: 领取任务奖励失败,请重新尝试!");
        Assert.Contains("_silver_Num: 100\n", shown);
        Assert.DoesNotContain("(locked)", shown);
    }
}
