using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IntroFightTests
{
    [Fact]
    public void TheIntroFightReachesTheCity()
    {
        using (World w = new World())
        {
            w.player.Start("Task");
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
