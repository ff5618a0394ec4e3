// The Update scene: the table sync of UpdateDataBase (entity 13) against the game-data file.
using System;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class UpdateTests
{
    // Until World.LogIn: the game server's session and the logged-in player that UpdateUser leaves.
    static void ToUpdate(World w, byte occupation)
    {
        GameDatas.sGameState = new SoState { ipaddress = "127.0.0.1", port = w.server.Port };
        SessionPool.AddSession(GameDatas.sGameState);
        w.Until(() => SessionPool.GetClientState(GameDatas.sGameState) == 4);
        GameDatas.tServerUserData.c_gr_l.cbOccupation = occupation;
        Application.LoadLevel("Update");
    }

    static string Rows(string sql)
    {
        SqliteDataReader r = ClientSqllite.db.ExecuteQuery(sql);
        string text = "";
        while (r.Read())
        {
            for (int i = 0; i < r.FieldCount; i++) text += (i > 0 ? "," : "") + r.GetValue(i);
            text += ";";
        }
        return text;
    }

    [Fact]
    public void SyncWritesTheChangedTables()
    {
        using World w = new World(
            "on 13 1\n 13 100 CMD_GR_DataVarInfo szVar[0]=3 szVar[4]=7 szVar[14]=5\n" +
            "on 13 2 CMD_GR_Data dwID=1\n 13 101 tagData_MissionInfo dwId=1 szName=\"Go\" cbResourceType=51 dwResourceCount=9 dwRewardsID=4\n 13 101 tagData_MissionInfo dwId=2 szName=\"It's\"\n 13 150\n" +
            "on 13 2 CMD_GR_Data dwID=5\n 13 105 tagData_ItemInfo dwId=4 szName=\"Sword\" gainCost=hex:0001020000\n 13 150\n" +
            "on 13 2 CMD_GR_Data dwID=15\n 13 115 tagData_MainBuildingInfo dwTaskID=1 dwLevel=2 dwSilvers=300\n 13 150\n");
        ToUpdate(w, 1);
        w.Until(() => Application.loadedLevelName != "Update");
        w.player.Frames(30);
        Console.WriteLine(w.printed.ToString());
        Console.WriteLine(string.Join("\n", w.server.Received.Select(p => p.ToString())));
        Console.WriteLine(Rows("SELECT * FROM DT_VrsnInf WHERE Version <> 0"));
        Console.WriteLine(Rows("SELECT ID, Name, ResourceType, RewardsID FROM DT_TskInf"));
        Console.WriteLine(Rows("SELECT ID, Name, GainCost FROM DT_EqpmntInf"));
        Console.WriteLine(Rows("SELECT * FROM DT_MnsnInf"));
        Console.WriteLine(Application.loadedLevelName);
    }
}
