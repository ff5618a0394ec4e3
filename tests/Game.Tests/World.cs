// Test helpers: a fresh Player on the Land scene, a game-server stand-in fed with the test's own reply file,
// and an entity that records the telegrams it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    /// <summary>The login server's part: a log in as user 42, then its list of three servers: S1 (10 of 100),
    /// S2 full (95 of 100) and S3 under maintenance, each at this stand-in's own address and port.</summary>
    public const string LandReplies = "on 1 1\n 1 100 CMD_GP_LogonSuccess dwUserID=42 szAccounts=\"hero7\" szPassWord=\"c0ffee\"\n 1 102 CMD_GP_LogonSuccess dwUserID=42\n"
        + " 2 101 tagGameServer wServerID=1 szServerName=\"S1\" wServerPort=port dwServerAddr=ip:127.0.0.1 wOnLineCount=10 wMaxConnect=100\n"
        + " 2 101 tagGameServer wServerID=2 szServerName=\"S2\" wServerPort=port dwServerAddr=ip:127.0.0.1 wOnLineCount=95 wMaxConnect=100\n"
        + " 2 101 tagGameServer wServerID=3 szServerName=\"S3\" wServerPort=port dwServerAddr=ip:127.0.0.1\n 2 102\n";

    /// <summary>Logs in on Land, waits for the server list and picks the server of that name.</summary>
    public void LogIn(string server = "S1")
    {
        player.Do("type stLognAccounts hero7");
        player.Do("type stLonPassWord se5ame");
        player.Do("press ubLogon");
        Until(() => player.Show().Contains("button: " + server + "\n") && !player.Show().Contains("(locked)"));
        player.Do("press " + server);
    }

    /// <summary>The Land replies, then the game server's log in of an old player (occupation 1) with these further
    /// CMD_GR_LogonSuccess fields, a sync of the game-data rows given ("TABLE Struct field=value ...", TABLE the
    /// table's number 1-27; no rows: the game data is up to date), and the City's task-slot queries (not done).</summary>
    public static string CityReplies(string logon, params string[] rows)
    {
        string vars = "", tables = "";
        foreach (IGrouping<string, string> g in rows.GroupBy(r => r.Split(' ')[0]))
        {
            vars += " szVar[" + (int.Parse(g.Key) - 1) + "]=1";
            tables += "on 13 2 CMD_GR_Data dwID=" + g.Key + "\n" + string.Concat(g.Select(r => " 13 " + (100 + int.Parse(g.Key)) + r.Substring(g.Key.Length) + "\n")) + " 13 150\n";
        }
        return LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 " + logon + "\non 13 1\n 13 100 CMD_GR_DataVarInfo" + vars + "\n"
            + tables + "on 213 11\n 213 101\n";
    }

    /// <summary>Logs in and goes on through Update and loadCityProgress into the City, until it is unlocked.</summary>
    public void EnterCity()
    {
        LogIn();
        Until(() => Application.loadedLevelName == "City" && !player.Show().Contains("(locked)"));
        player.Frames(3);
    }

    /// <summary>Runs the Player's commands in turn (a bare name presses that control), each once the screen is unlocked
    /// and the Player finds what the command names.</summary>
    public void Press(params string[] commands)
    {
        foreach (string command in commands)
        {
            string line = new[] { "press ", "type ", "slide " }.Any(command.StartsWith) ? command : "press " + command;
            Until(() =>
            {
                int before = printed.ToString().Length;
                if (player.Show().Contains("(locked)")) return false;
                player.Do(line);
                return printed.ToString().Length == before;
            });
        }
    }

    /// <summary>Runs frames until every one of these lines is shown and the screen is unlocked.</summary>
    public void Shows(params string[] lines)
    {
        Until(() => lines.All(l => player.Show().Contains(l + "\n")) && !player.Show().Contains("(locked)"));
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
            Assert.True(Time.realtimeSinceStartup < end, "timed out; shown:\n" + player.Show());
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
