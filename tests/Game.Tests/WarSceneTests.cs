// The War scene, loaded into a running scene the way Zhengzhan.ToWar does.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads the War scene additively on top of Land and checks that it loads without errors and
/// registers fight entities 2000 to 2008, each linked from the fight manager.
/// </summary>
public class WarSceneTests
{
    [Fact]
    public void WarLoadedAdditivelyRegistersTheFightEntitiesWithTheirLinks()
    {
        using (World w = new World())
        {
            List<string> errors = new List<string>();
            // Only log lines starting with Exception or Error are collected, so other output does
            // not fail the test.
            Debug.output = s => { if (s.StartsWith("Exception") || s.StartsWith("Error")) errors.Add(s); };
            Application.LoadLevelAdditive("War");
            w.player.Frames(2);
            Assert.Empty(errors);
            EntityManager em = EntityManager.Instance();
            FightFactoryMgr fight = (FightFactoryMgr)em.GetEntityFromID(2006);
            Assert.Same(FightFactoryMgr.m_instance, fight);
            Assert.Same(em.GetEntityFromID(2000), fight.actors_Self_Mgr);
            Assert.Same(em.GetEntityFromID(2001), fight.actors_Target_Mgr);
            Assert.Same(em.GetEntityFromID(2002), fight.skillsMgr);
            Assert.Same(em.GetEntityFromID(2003), fight.effects_One_Mgr);
            Assert.Same(em.GetEntityFromID(2004), fight.effects_Two_Mgr);
            Assert.Same(em.GetEntityFromID(2005), fight.effects_Three_Mgr);
            Assert.Same(em.GetEntityFromID(2007), fight.psvskillMgr);
            Assert.Same(em.GetEntityFromID(2008), fight.bufferMgr);
            Assert.Equal(5, fight.leftPoints.Length);
            // An additive load leaves the level name at Land, and Land's entity 1001 stays
            // registered.
            Assert.Equal("Land", Application.loadedLevelName);
            Assert.NotNull(em.GetEntityFromID(1001));
        }
    }
}
