// The Update scene: UpdateDataBase (entity 13) syncs the game-data file's tables with the game server.
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

/// <summary>
/// Logs in through Land into the Update scene with a scripted version list and table replies, then
/// checks which scene follows, what was requested and what the game-data file holds. Replies marks
/// tables 1, 5 and 15 as changed. Fetched lists each request of main command 13 as its sub and
/// first body byte, and Rows prints a query's rows for comparison.
/// </summary>
public class UpdateTests
{
    // The log in to the game server (a player of occupation 1), then its version list: tables 1, 5 and 15 changed.
    static string Replies(string tables)
    {
        return World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1\n"
            + "on 13 1\n 13 100 CMD_GR_DataVarInfo szVar[0]=3 szVar[4]=7 szVar[14]=5\n" + tables;
    }

    const string Task1 = "on 13 2 CMD_GR_Data dwID=1\n 13 101 tagData_MissionInfo dwId=1 szName=\"Go\" cbResourceType=51 dwRewardsID=4\n"
        + " 13 101 tagData_MissionInfo dwId=2 szName=\"It's\" cbResourceType=48\n 13 150\n";

    static World Sync(string replies)
    {
        World w = new World(replies);
        w.LogIn();
        w.Until(() => Application.loadedLevelName == "Update");
        return w;
    }

    static string Rows(string sql)
    {
        SqliteDataReader r = ClientSqllite.db.ExecuteQuery(sql);
        string text = "";
        while (r.Read())
        {
            // Fields are joined with commas and each row ends with a semicolon, e.g. "1,3;5,7;".
            for (int i = 0; i < r.FieldCount; i++) text += (i > 0 ? "," : "") + r.GetValue(i);
            text += ";";
        }
        return text;
    }

    static string Fetched(World w)
    {
        // Only the first body byte is kept, which is enough for table numbers below 256; 1:0 is
        // the version request and 2:n the fetch of table n.
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == 13).Select(p => p.sub + ":" + (p.body.Length > 0 ? p.body[0] : 0)));
    }

    [Fact]
    public void SyncWritesTheChangedTablesThenLoadsTheCity()
    {
        using World w = Sync(Replies(Task1
            + "on 13 2 CMD_GR_Data dwID=5\n 13 105 tagData_ItemInfo dwId=4 szName=\"Sword\" gainCost=hex:0001020000\n 13 150\n"
            + "on 13 2 CMD_GR_Data dwID=15\n 13 115 tagData_MainBuildingInfo dwLevel=2 dwSilvers=300 dwTaskID=1\n 13 150\n"));
        w.Until(() => Application.loadedLevelName != "Update");
        Assert.Equal("loadCityProgress", Application.loadedLevelName);
        Assert.Equal("1:0 2:1 2:5 2:15", Fetched(w));
        Assert.Equal("1,3;5,7;15,5;", Rows("SELECT * FROM DT_VrsnInf WHERE Version <> 0"));
        // cbResourceType 51 is stored as 3 and 48 as 0, the digit of that character code.
        Assert.Equal("1,Go,3,4;2,It's,0,0;", Rows("SELECT ID, Name, ResourceType, RewardsID FROM DT_TskInf"));
        Assert.Equal("4,Sword,0,513;", Rows("SELECT ID, Name, GainCost FROM DT_EqpmntInf"));
        // The level-2 main building's TaskID 1 links to task 1, Go.
        Assert.Equal("Go;", Rows("SELECT Name FROM DT_TskInf WHERE ID = (SELECT TaskID FROM DT_MnsnInf WHERE Level = '2')"));
    }

    [Fact]
    public void NothingChangedLoadsTheTaskForANewPlayer()
    {
        using World w = Sync(World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=0\non 13 1\n 13 100 CMD_GR_DataVarInfo\n");
        w.Until(() => Application.loadedLevelName != "Update");
        // With nothing changed and occupation 0, the Task scene loads instead of loadCityProgress.
        Assert.Equal("Task", Application.loadedLevelName);
        Assert.Equal("1:0", Fetched(w));
    }

    [Fact]
    public void ATableWhoseRowsNeverComeIsNotMarkedFetched()
    {
        using World w = Sync(Replies(Task1));
        w.Until(() => Fetched(w) == "1:0 2:1 2:5");
        // The extra frames show the scene stays on Update while table 5's rows never arrive, and
        // only table 1's version is saved.
        w.player.Frames(20);
        Assert.Equal("Update", Application.loadedLevelName);
        Assert.Equal("1,3;", Rows("SELECT * FROM DT_VrsnInf WHERE Version <> 0"));
        Assert.Contains("_Label: 更新用户数据表:(2/3)\n", w.player.Show());
    }
}
