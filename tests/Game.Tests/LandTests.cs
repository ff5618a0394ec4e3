/*
 * Tests for the land scene: the account log in and register, the platform sign-in, the server list
 * and a lost game-server connection. Each test builds a World from a reply script, where an "on
 * main sub" line is followed by the replies to that packet. The test then drives the player by
 * typing into fields, pressing buttons or sending messages, and polls with Until. It checks the
 * dialogs and scenes shown, and the packets in the server's Received list by their main, sub and
 * body bytes.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class LandTests
{
    /// <summary>
    /// Lowercase hex of the MD5 of the UTF-8 bytes: each byte becomes two digits, so every hash is
    /// 32 characters, the form the log in body carries for the password.
    /// </summary>
    static string Md5Hex(string s)
    {
        return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
    }

    /// <summary>
    /// Reads a fixed-width, zero-padded UTF-16LE field and keeps the text before the first NUL, so
    /// a 64-byte field holding "hero7" compares equal to "hero7".
    /// </summary>
    static string Utf16(byte[] body, int offset, int count)
    {
        return Encoding.Unicode.GetString(body, offset, count).Split('\0')[0];
    }

    [Fact]
    public void LogInSendsAccountAndPasswordHashAndKeepsTheUserId()
    {
        string replies = "on 1 1\n 1 100 CMD_GP_LogonSuccess dwUserID=4711 szAccounts=\"hero7\"\n 1 102 CMD_GP_LogonSuccess dwUserID=4711\n";
        using (World w = new World(replies))
        {
            w.player.Do("type stLognAccounts hero7");
            w.player.Do("type stLonPassWord se5ame");
            w.player.Do("press ubLogon");
            // The lock shows straight after the press, before the scripted replies are handled, so
            // the request is in flight.
            Assert.Contains("(locked)", w.player.Show());
            // Waiting for both the kept user id and the unlock makes sure the 1/100 and 1/102
            // replies were both handled.
            w.Until(() => GameDatas.tServerUserData.c_gp_l.dwUserID == 4711 && !w.player.Show().Contains("(locked)"));
            GameServer.Packet login = w.server.Received.Single();
            Assert.Equal(1, login.main);
            Assert.Equal(1, login.sub);
            // Body layout: two ushorts, both 1, at bytes 0 and 2, the account in bytes 4..67 and
            // the password hash in bytes 68..135, 34 UTF-16 units, room for 32 hex digits.
            Assert.Equal(new ushort[] { 1, 1 }, new[] { System.BitConverter.ToUInt16(login.body, 0), System.BitConverter.ToUInt16(login.body, 2) });
            Assert.Equal("hero7", Utf16(login.body, 4, 64));
            Assert.Equal(Md5Hex("se5ame"), Utf16(login.body, 68, 68));
        }
    }

    [Theory]
    [InlineData("", "pass1", "用户名为空")]
    [InlineData("hero7", "", "密码为空")]
    [InlineData("abc", "pass1", "用户名格式[4~8字符]错误")]
    [InlineData("hero7", "pw", "密码格式[4~8字符]错误")]
    public void InputChecksShowTheirDialogAndSendNothing(string account, string password, string dialog)
    {
        // The script would answer a 1/1 packet, so any log in that slipped past the checks would
        // also be answered; the empty Received list shows none went out.
        using (World w = new World("on 1 1\n 1 102 CMD_GP_LogonSuccess\n"))
        {
            w.player.Do("type stLognAccounts " + account);
            w.player.Do("type stLonPassWord " + password);
            w.player.Do("press ubLogon");
            w.Until(() => w.player.Show().Contains("dialog: " + dialog));
            // Ten more frames give a late send time to show before Received is checked.
            w.player.Frames(10);
            Assert.Empty(w.server.Received);
            Assert.DoesNotContain("(locked)", w.player.Show());
        }
    }

    [Theory]
    [InlineData(1, "帐号错误,请重新输入.")]
    [InlineData(3, "密码错误,请重新输入.")]
    [InlineData(4, "登陆失败,错误代码: 4")]
    public void LoginErrorShowsItsDialogAndUnlocks(int code, string dialog)
    {
        // Codes 1 and 3 have their own text; code 4 falls to the general failure text that names
        // the code.
        using (World w = new World("on 1 1\n 1 101 CMD_GP_LogonError lErrorCode=" + code + "\n"))
        {
            w.player.Do("type stLognAccounts hero7");
            w.player.Do("type stLonPassWord se5ame");
            w.player.Do("press ubLogon");
            w.Until(() => w.player.Show().Contains("dialog: " + dialog));
            Assert.DoesNotContain("(locked)", w.player.Show());
        }
    }

    [Fact]
    public void RegisterSendsSub2WithTheTypedAccount()
    {
        // Registering uses sub 2 with the same account and hash layout; error code 6 is answered
        // with the name-taken dialog.
        using (World w = new World("on 1 2\n 1 101 CMD_GP_LogonError lErrorCode=6\n"))
        {
            w.player.Do("type stRegisterAccounts newbie1");
            w.player.Do("type stRegisterPassWord se5ame");
            w.player.Do("press ubRegister");
            w.Until(() => w.player.Show().Contains("dialog: 注册失败,该用户名已经存在."));
            GameServer.Packet register = w.server.Received.Single();
            Assert.Equal(2, register.sub);
            Assert.Equal("newbie1", Utf16(register.body, 4, 64));
            Assert.Equal(Md5Hex("se5ame"), Utf16(register.body, 68, 68));
        }
    }
}

public class PlatformSignInTests
{
    [Fact]
    public void CodeFromThePlatformSdkGoesOutAsSub4()
    {
        using (World w = new World("on 1 4\n 1 102 CMD_GP_LogonSuccess dwUserID=9\n"))
        {
            // The authorization code reaches the LoginSdk object as a message, not through the log
            // in form.
            w.player.Do("message LoginSdk AuthorizationCode 5f3a9c");
            w.Until(() => w.server.Received.Count == 1);
            GameServer.Packet signIn = w.server.Received[0];
            Assert.Equal(new object[] { 1, 4 }, new object[] { (int)signIn.main, (int)signIn.sub });
            Assert.Equal("5f3a9c", Encoding.Unicode.GetString(signIn.body, 0, 100).Split('\0')[0]);
            // Here the code fills bytes 0..99, and the two ushorts equal to 1 follow at bytes 100
            // and 102.
            Assert.Equal(new ushort[] { 1, 1 }, new[] { System.BitConverter.ToUInt16(signIn.body, 100), System.BitConverter.ToUInt16(signIn.body, 102) });
        }
    }
}

public class ServerListTests
{
    // the servers' ids out of list order and with gaps: S1 9, S2 4
    [Fact]
    public void PickingAServerLogsInToItWithTheUserIdAndLoadsUpdate()
    {
        // Renumbering S1 to 9 and S2 to 4 checks that a pick goes by the row's server, not by its
        // place in the list.
        string list = World.LandReplies.Replace("wServerID=1 ", "wServerID=9 ").Replace("wServerID=2 ", "wServerID=4 ");
        using (World w = new World(list + "on 11 1\n 11 100 CMD_GR_LogonSuccess\n"))
        {
            w.LogIn("S1");
            w.Until(() => UnityEngine.Application.loadedLevelName == "Update");
            GameServer.Packet login = w.server.Received.Single(p => p.main == 11);
            Assert.Equal(1, login.sub);
            // The game-server log in body holds a 32-bit user id at byte 4, then a 68-byte UTF-16
            // field from byte 8.
            Assert.Equal(42u, System.BitConverter.ToUInt32(login.body, 4));
            Assert.Equal("c0ffee", Encoding.Unicode.GetString(login.body, 8, 68).Split('\0')[0]);
        }
    }

    [Fact]
    public void TheListShowsEachServerColouredByLoad()
    {
        using (World w = new World(World.LandReplies))
        {
            w.LogIn("S3");
            string shown = w.player.Show();
            Assert.Contains("button: S1\n", shown);
            Assert.Contains("button: S2\n", shown);
            Assert.Contains("button: S3\n", shown);
            ServerListModel list = w.Find<ServerListModel>();
            UIScrollList rows = list.uslRoomList;
            Assert.Equal(3, rows.Count);
            for (int i = 0; i < 3; i++)
            {
                SimpleSprite[] s = rows.GetItem(i).gameObject.GetComponentsInChildren<SimpleSprite>();
                // Rows S1, S2 and S3 should show the load textures 0, 2 and 3; the second sprite
                // in each row carries it, and Assert.Same compares the texture instance itself.
                Assert.Same(list.serverStateTextures[new[] { 0, 2, 3 }[i]], s[1].renderer.material.mainTexture);
            }
        }
    }

    [Theory]
    [InlineData("S2", "服务器已满")]
    [InlineData("S3", "服务器正在维护")]
    public void AFullOrClosedServerShowsItsDialogAndSendsNothing(string server, string dialog)
    {
        using (World w = new World(World.LandReplies))
        {
            w.LogIn(server);
            w.Until(() => w.player.Show().Contains("dialog: " + dialog));
            w.player.Frames(10);
            // No main-11 packet means no game-server log in was tried for a full or closed server.
            Assert.DoesNotContain(w.server.Received, p => p.main == 11);
            Assert.Equal("Land", UnityEngine.Application.loadedLevelName);
        }
    }
}

public class ConnectionLostTests
{
    // closed on the game server's log in (Land), right after it (Update's first request), and during the game-data sync
    [Theory]
    [InlineData("on 11 1\n close\n", "Land")]
    [InlineData("on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1\n close\n", "Update")]
    [InlineData("on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1\non 13 1\n close\n", "Update")]
    public void AClosedGameSessionShowsTheErrorPanelAndItsButtonGoesBackToLandWhereALogInWorks(string replies, string scene)
    {
        // In each case the session closes at a different point, and each must end on the error
        // panel in that case's scene.
        using (World w = new World(World.LandReplies + replies))
        {
            w.LogIn("S1");
            w.Until(() => UnityEngine.Application.loadedLevelName == scene && w.player.Show().Contains("panel: SocketErrorPanel"));
            w.player.Do("press _ErrEnterButton");
            w.Until(() => UnityEngine.Application.loadedLevelName == "Land" && !w.player.Show().Contains("panel: SocketErrorPanel"));
            w.player.Frames(1);
            w.LogIn("S1");
            w.Until(() => w.server.Received.Count(p => p.main == 11) == 2);
            // After the second log in, two platform log ins (1/1) and two game-server log ins
            // (main 11) show the second attempt ran the whole path again.
            Assert.Equal(2, w.server.Received.Count(p => p.main == 1 && p.sub == 1));
        }
    }
}
