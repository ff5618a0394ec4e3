using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IntroFightTests
{
    [Fact]
    public void TheIntroFightReachesTheCity()
    {
        // a new player (occupation 0) whose game data is up to date
        using (World w = new World(World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess\non 13 1\n 13 100 CMD_GR_DataVarInfo\n"))
        {
            w.LogIn();
            w.Until(() => Application.loadedLevelName == "Task");
            w.player.Frames(1);
            List<string> scenes = new List<string> { Application.loadedLevelName };
            w.player.Do("press touchButton");
            // seven scripted moves, two seconds each, then the overlay darkens and loadCityProgress loads the City
            w.Until(() =>
            {
                if (scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
                return Application.loadedLevelName == "City";
            }, 30f);
            Assert.Equal(new[] { "Task", "SimulateFight", "loadCityProgress", "City" }, scenes);
        }
    }
}
