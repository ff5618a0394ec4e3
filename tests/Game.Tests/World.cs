// Test helpers: a fresh Player on the Land scene, a game-server stand-in fed with the test's own reply file,
// and an entity that records the telegrams it gets.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Recorder : BaseGameEntity
{
    public List<Telegram> got = new List<Telegram>();

    public static Recorder Make(int id)
    {
        Recorder r = new GameObject("Recorder" + id).AddComponent<Recorder>();
        r.SetID(id);
        EntityManager.Instance().RegisterEntity(r);
        return r;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        got.Add(telegram);
        return true;
    }
}

public sealed class World : IDisposable
{
    public readonly Player player;
    public readonly GameServer server;
    public readonly StringWriter printed = new StringWriter();

    public World(string replies = "")
    {
        SessionPool.PoolClose();
        PlayerLoop.Reset();
        Debug.output = s => { };
        Application.persistentDataPath = Directory.CreateTempSubdirectory("world").FullName;
        server = new GameServer(0, replies);
        server.Log = s => { };
        server.Start();
        player = new Player("127.0.0.1", server.Port, printed);
        player.Start("Land");
    }

    public T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Runs frames until the condition holds, failing after some seconds.</summary>
    public void Until(Func<bool> condition, float seconds = 5f)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (!condition())
        {
            Assert.True(Time.realtimeSinceStartup < end, "timed out");
            player.Frames(1);
        }
    }

    public void Dispose()
    {
        SessionPool.PoolClose();
        server.Stop();
        PlayerLoop.Reset();
    }
}
