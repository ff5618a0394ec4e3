/*
 * Tests the core plumbing one fresh World at a time: LoginModel's dialog and screen lock, the
 * MessageDispatcher's delayed delivery, and the session path to the test server and back. A
 * Recorder made for an id collects in got the telegrams delivered to that id. Sessions connect in
 * the background, so each test polls with w.Until for a state or a count rather than reading it
 * right after the call. The socket tests drive a package out through entity 1001 and read failures
 * from entity 1002.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void DialogueShowsTheEntitysText()
    {
        using (World w = new World())
        {
            w.Find<LoginModel>().dialogue(100, "背包已满");
            w.Until(() => w.player.Show().Contains("dialog: 背包已满"));
        }
    }

    [Fact]
    public void ScreenLockOpensAndCloses()
    {
        using (World w = new World())
        {
            LoginModel login = w.Find<LoginModel>();
            login.openScreenLock();
            // Two frames are run before each check; the lock shows both as blocked input and as
            // the clock sprite, and closing it clears both.
            w.player.Frames(2);
            Assert.True(UIManager.instance.blockInput);
            Assert.NotNull(w.Find<ScreenLock>().ssClockSprite);
            login.closeScreenLock();
            w.player.Frames(2);
            Assert.False(UIManager.instance.blockInput);
            Assert.Null(w.Find<ScreenLock>().ssClockSprite);
            // without the background: message 2 locks, 3 unlocks
            MessageDispatcher.Instance().DispatchMessage(0, login.ID(), 1003, 2, login, 0, null);
            w.player.Frames(2);
            Assert.True(UIManager.instance.blockInput);
            // Unlike openScreenLock, message 2 blocks input without creating the clock sprite.
            Assert.Null(w.Find<ScreenLock>().ssClockSprite);
            MessageDispatcher.Instance().DispatchMessage(0, login.ID(), 1003, 3, login, 0, null);
            w.player.Frames(2);
            Assert.False(UIManager.instance.blockInput);
        }
    }

    [Fact]
    public void DelayedTelegramsArriveWhenDueInOrder()
    {
        using (World w = new World())
        {
            Recorder r = Recorder.Make(77);
            // Dispatched out of order: the 0.3 s telegram first, then two due at 0.1 s; they must
            // arrive by due time, with equal due times keeping dispatch order, giving 1, 2, 3.
            MessageDispatcher.Instance().DispatchMessage(0.3f, -1, 77, 3);
            MessageDispatcher.Instance().DispatchMessage(0.1f, -1, 77, 1);
            MessageDispatcher.Instance().DispatchMessage(0.1f, -1, 77, 2);
            // Nothing is delivered during the dispatch call itself when a delay is given.
            Assert.Empty(r.got);
            w.Until(() => r.got.Count == 3);
            Assert.Equal(new[] { 1, 2, 3 }, r.got.Select(t => t.Msg));
        }
    }

    [Fact]
    public void TelegramForUnregisteredIdIsDropped()
    {
        using (World w = new World())
        {
            Recorder r = Recorder.Make(78);
            // Ids 4242 and 4243 have no recorder; the telegram for 78 is due last, so receiving it
            // shows the earlier two were dropped without stopping delivery.
            MessageDispatcher.Instance().DispatchMessage(0, -1, 4242, 1);
            MessageDispatcher.Instance().DispatchMessage(0.01f, -1, 4243, 1);
            MessageDispatcher.Instance().DispatchMessage(0.02f, -1, 78, 5);
            w.Until(() => r.got.Count == 1);
            Assert.Equal(5, r.got[0].Msg);
        }
    }

    [Fact]
    public void PackageGoesToTheServerAndTheReplyToTheEntityOfItsMainCommand()
    {
        // The script answers a packet of main 77, sub 3 with main 77, sub 100 and body 0a0b.
        using (World w = new World("on 77 3\n 77 100 hex 0a0b\n"))
        {
            Recorder r = Recorder.Make(77);
            SoState state = new SoState { ipaddress = "127.0.0.1", port = w.server.Port };
            SessionPool.AddSession(state);
            // AddSession connects in the background, so the package is only sent once the session
            // reports connected.
            w.Until(() => SessionPool.GetClientState(state) == SessionPool.STATE_CONNECTED);
            SystemPackage pack = new SystemPackage { state = state, wMainCmdID = 77, wSubCmdID = 3, wDataSize = 3, dataObj = new byte[] { 1, 2, 3 } };
            MessageDispatcher.Instance().DispatchMessage(0, 77, 1001, 2000, null, pack, null);
            w.Until(() => r.got.Count == 1);
            GameServer.Packet sent = w.server.Received.Single();
            Assert.Equal(new object[] { 77, 3, "010203" }, new object[] { (int)sent.main, (int)sent.sub, System.Convert.ToHexString(sent.body) });
            SystemPackage back = (SystemPackage)r.got[0]._BehaObj;
            // The reply reaches entity 77, its main command, with its sub command 100 as Msg and
            // its body as dataObj.
            Assert.Equal(100, r.got[0].Msg);
            Assert.Equal(new byte[] { 10, 11 }, back.dataObj);
        }
    }

    [Fact]
    public void RefusedConnectionReachesSocketErrorEntity()
    {
        using (World w = new World())
        {
            Recorder errors = Recorder.Make(1002);
            // Port 0 lets the system pick a free port; stopping the listener leaves nothing there,
            // so the connection is refused.
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            SoState state = new SoState { ipaddress = "127.0.0.1", port = port };
            SessionPool.AddSession(state);
            w.Until(() => errors.got.Count == 1);
            // The refusal arrives as message 2002 with the SocketError code as its object, and the
            // session falls back to STATE_NONE.
            Assert.Equal(2002, errors.got[0].Msg);
            Assert.Equal((int)System.Net.Sockets.SocketError.ConnectionRefused, (int)errors.got[0]._BehaObj);
            w.Until(() => SessionPool.GetClientState(state) == SessionPool.STATE_NONE);
        }
    }
}
