// CreateName (entity 12): character creation (a class's description and talents from the game data, the name
// request, the intro lines and the skip-tutorial prompt), the country answers, and the chat window (a channel
// line, a whisper to the player picked in the list, received lines filtered by tab).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class CreateNameTests
{
    // An old player (user 42, "hero7") of city 7 (the country 蜀, 2) in the City, with the test's own replies.
    static World City(string replies)
    {
        // The given fields set user 42's logon data; the test's own reply rules are appended after
        // the City script.
        World w = new World(World.CityReplies("dwUserID=42 szPlayerName=\"hero7\" cbCityNumber=7") + replies);
        w.EnterCity();
        return w;
    }

    static byte[] Sent(World w, int sub)
    {
        // Returns the body of the first main-12 packet with this sub, or null when none was sent;
        // the list is read under its lock because the server adds to it while the test runs.
        lock (w.server.Received) return w.server.Received.Where(p => p.main == 12 && p.sub == sub).Select(p => p.body).FirstOrDefault();
    }

    static byte[] Name(string name)
    {
        // Names travel as 32 bytes of UTF-16, zero-padded: "Liu" takes 6 bytes and leaves 26
        // zeros, and anything past 16 characters would not fit and CopyTo would throw.
        byte[] b = new byte[32];
        Encoding.Unicode.GetBytes(name).CopyTo(b, 0);
        return b;
    }

    // A chat packet's body: its header, then the UTF-16 text.
    static byte[] Chat(object header, string text)
    {
        // The header is serialized as it stands, so its wChatLength must already match the text;
        // no terminator is appended.
        return GameTools.StructToBytes(header).Concat(Encoding.Unicode.GetBytes(text)).ToArray();
    }

    static string Hex(byte[] body)
    {
        return "hex " + Convert.ToHexString(body);
    }

    [Fact]
    public void AClassShowsItsDescriptionAndTalentsThenANameIsCreatedAndTheIntroLeadsToTheSkipPrompt()
    {
        // Occupation 2 and its talents 7 and 9 (8 has no row) come with the Update scene's sync of tables 6 and 7.
        using World w = new World(World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 dwUserID=42\n"
            + "on 13 1\n 13 100 CMD_GR_DataVarInfo szVar[5]=1 szVar[6]=1\n"
            + "on 13 2 CMD_GR_Data dwID=6\n 13 106 tagData_OccupationInfo cbOccupationId=2 zsOccupationDescrib=\"Fists first\"\n 13 150\n"
            + "on 13 2 CMD_GR_Data dwID=7\n 13 107 tagData_TalentInfo cbTalentId=7 cbOccupationId=2 szTalentName=\"Iron\" szTalentDescrib=\"Hard skin\"\n"
            + " 13 107 tagData_TalentInfo cbTalentId=9 cbOccupationId=2 szTalentName=\"Storm\" szTalentDescrib=\"Fast hands\"\n 13 150\n"
            + "on 213 11\n 213 101\non 12 11\n 12 100\n");
        w.EnterCity();
        w.player.Do("press _Buttons1");
        // Pressing _Buttons1 shows occupation 2; talents 7 and 9 both appear, and 8 is simply
        // absent.
        w.player.Frames(4);
        string shown = w.player.Show();
        foreach (string text in new[] { "_occSprite: Fists first", "_tName: Iron", "_tInfo: Hard skin", "_tName: Storm", "_tInfo: Fast hands" })
        {
            Assert.Contains(text + "\n", shown);
        }
        w.player.Do("type CreateName/_NameText Liu");
        w.player.Do("press _CreateAcror");
        // Waits for the intro text and for the screen lock to be gone before reading what was
        // sent.
        w.Until(() => w.player.Show().Contains("_infoText: 欢迎来") && !w.player.Show().Contains("(locked)"));
        // The request carries user 42, the padded name and occupation 2, the class picked, not the
        // 1 given at logon.
        Assert.Equal(GameTools.StructToBytes(new CMD_GR_UserNames { dwUserID = 42, szName = Name("Liu"), occid = 2 }), Sent(w, 11));
        Assert.Contains("dialog: 恭喜,昵称创建成功!\n", w.player.Show());
        // A successful name also changes the stored occupation from 1 to 2.
        Assert.Equal(2, GameDatas.tServerUserData.c_gr_l.cbOccupation);
        // Three more intro lines, then the skip-tutorial prompt; skipping it sends the tutorial's skip.
        for (int i = 0; i < 4; i++) w.player.Do("press CreateName/_leftButton");
        Assert.Contains("panel: SkipNewUserTaskPnael\n", w.player.Show());
        w.player.Do("press CreateName/_cancelBtn");
        w.player.Frames(3);
        Assert.DoesNotContain("panel: SkipNewUserTaskPnael\n", w.player.Show());
        // The skip goes out as main 230, sub 26.
        lock (w.server.Received) Assert.Contains(w.server.Received, p => p.main == 230 && p.sub == 26);
    }

    [Fact]
    public void AnEmptyOrTooLongNameIsRefusedAndATakenNameShowsItsDialogAndUnlocks()
    {
        using World w = City("on 12 11\n 12 101 CMD_GR_NamesError lErrorCode=1\n");
        // With the name field still empty, pressing is refused on the client.
        w.player.Do("press _CreateAcror");
        w.Until(() => w.player.Show().Contains("dialog: 请输入角色名\n"));
        // Seventeen_letters has 17 characters, one over the limit.
        w.player.Do("type CreateName/_NameText Seventeen_letters");
        w.player.Do("press _CreateAcror");
        w.Until(() => w.player.Show().Contains("dialog: 角色名不能超过16个字\n") && !w.player.Show().Contains("(locked)"));
        // Neither refusal sent a name request.
        Assert.Null(Sent(w, 11));
        w.player.Do("type CreateName/_NameText Cao");
        w.player.Do("press _CreateAcror");
        // Error code 1 from the server brings the taken-name dialog and unlocks the screen.
        w.Until(() => w.player.Show().Contains("dialog: 该昵称已被其他大侠使用咯!\n") && !w.player.Show().Contains("(locked)"));
    }

    [Fact]
    public void TheCountryAnswersKeepTheChoiceOrShowTheRefusal()
    {
        // The client's own country request (sub 13) has no caller: the stand-in answers a name request with them.
        byte[] wei = GameTools.StructToBytes(new CMD_GR_UserNames { dwUserID = 42, szName = Name("Wei"), occid = 1 });
        byte[] shu = GameTools.StructToBytes(new CMD_GR_UserNames { dwUserID = 42, szName = Name("Shu"), occid = 1 });
        using World w = City("on 12 11 " + Hex(wei) + "\n 12 105\non 12 11 " + Hex(shu) + "\n 12 104\n");
        CreateName screen = w.Find<CreateName>();
        w.player.Do("type CreateName/_NameText Wei");
        w.player.Do("press _CreateAcror");
        w.Until(() => w.player.Show().Contains("dialog: 选择国家失败!\n") && !w.player.Show().Contains("(locked)"));
        Assert.False(screen.isSelectCountry);
        w.player.Do("type CreateName/_NameText Shu");
        w.player.Do("press _CreateAcror");
        w.Until(() => screen.isSelectCountry && !w.player.Show().Contains("(locked)"));
        // The accepted answer sets isSelectCountry and leaves the city at 7.
        Assert.Equal(7, GameDatas.tServerUserData.c_gr_l.cbCityNumber);
    }

    [Fact]
    public void ChatGoesToTheChannelAndAWhisperToThePickedPlayerAndLinesAreFilteredByTab()
    {
        // Sun whispers to hero7; Zhou is of country 3 on channel 1; Cao shares the player's
        // country 2 and city 7 on channel 0; Ally is of country 1 on channel 4.
        CMD_GR_Wisper sun = new CMD_GR_Wisper { dwSendUserID = 79, szSendPlayerName = Name("Sun"), szTargetAccounts = new byte[64], szTargetPlayerName = Name("hero7") };
        CMD_GR_UserChat zhou = new CMD_GR_UserChat { dwSendUserID = 78, szSendPlayerName = Name("Zhou"), cbSendCountry = 3, cbSendCityNumber = 11, cbSendChannel = 1 };
        CMD_GR_UserChat cao = new CMD_GR_UserChat { dwSendUserID = 77, szSendPlayerName = Name("Cao"), cbSendCountry = 2, cbSendCityNumber = 7 };
        CMD_GR_UserChat ally = new CMD_GR_UserChat { dwSendUserID = 76, szSendPlayerName = Name("Ally"), cbSendCountry = 1, cbSendCityNumber = 3, cbSendChannel = 4 };
        using World w = City("on 12 200\n 12 200 " + Hex(Chat(ally, "To arms")) + "\n 12 201 " + Hex(Chat(sun, "psst")) + "\n 12 200 " + Hex(Chat(zhou, "Hello world"))
            + "\n 12 200 " + Hex(Chat(cao, "Shu rises")) + "\n");
        w.player.Do("press CreateName/_talkRadio");
        Assert.Contains("panel: _LiaoTian_Panel\n", w.player.Show());
        w.player.Do("type CreateName/_messageText Hi all");
        w.player.Do("press CreateName/_SendMessage");
        w.Until(() => w.player.Show().Contains("_messgaeText: Shu rises\n"));
        // wChatLength is the text's UTF-16 byte count: "Hi all" is 6 characters, 12 bytes; the
        // sender fields come from the logon, country 2 and city 7, with the channel left at 0.
        Assert.Equal(Chat(new CMD_GR_UserChat { wChatLength = 12, crFontColor = 0xff0000, dwSendUserID = 42, szSendPlayerName = Name("hero7"),
            cbSendCountry = 2, cbSendCityNumber = 7 }, "Hi all"), Sent(w, 200));
        string all = w.player.Show();
        // Each received line shows its label, sender and text.
        foreach (string text in new[] { "_leftText: [蜀国]", "_userText: Cao", "_leftText: 世界", "_userText: Zhou", "_messgaeText: Hello world", "_leftText: 私聊", "_userText: Sun", "_messgaeText: psst" })
        {
            Assert.Contains(text + "\n", all);
        }
        // The country tab keeps this country's lines (and the whispers).
        w.player.Do("press CreateName/_GuoJiaMessage");
        string country = w.player.Show();
        Assert.Contains("_userText: Cao\n", country);
        Assert.Contains("_userText: Sun\n", country);
        // Zhou, of country 3, is filtered out of the country tab.
        Assert.DoesNotContain("Zhou", country);
        // Tapping Cao's line picks him for a whisper.
        w.player.Do("press CreateName/_userButton");
        w.player.Do("type CreateName/_messageText Psst back");
        w.player.Do("press CreateName/_SendMessage");
        w.Until(() => Sent(w, 201) != null);
        // "Psst back" is 9 characters, 18 bytes; the target fields come from Cao's received line:
        // id 77, his name, country 2, city 7.
        CMD_GR_Wisper whisper = new CMD_GR_Wisper { wChatLength = 18, crFontColor = 0xff0000, dwSendUserID = 42, szSendPlayerName = Name("hero7"),
            cbSendCountry = 2, cbSendCityNumber = 7, dwTargetUserID = 77, szTargetAccounts = new byte[64], szTargetPlayerName = Name("Cao"),
            cbTargetCountry = 2, cbTargetCityNumber = 7 };
        Assert.Equal(Chat(whisper, "Psst back"), Sent(w, 201));
        // The alliance tab keeps the alliance's lines (and the whispers); a line sent there goes on its channel, 4.
        w.player.Do("press CreateName/_LianMengMessage");
        w.player.Frames(1);
        string alliance = w.player.Show();
        foreach (string text in new[] { "_leftText: 联盟", "_userText: Ally", "_messgaeText: To arms", "_userText: Sun" })
        {
            Assert.Contains(text + "\n", alliance);
        }
        // Cao's channel-0 line is not kept in the alliance tab.
        Assert.DoesNotContain("Cao", alliance);
        w.player.Do("type CreateName/_messageText Hold");
        w.player.Do("press CreateName/_SendMessage");
        byte[] line = null;
        // The arrays are compared by reference: the last sub-200 body differs from the first only
        // once a second line has gone out.
        w.Until(() => { lock (w.server.Received) line = w.server.Received.LastOrDefault(p => p.main == 12 && p.sub == 200).body; return line != Sent(w, 200); });
        // Offset 48 of the body holds the channel byte, here 4.
        Assert.Equal(4, line[48]);
    }

    [Fact]
    public void AnEmptyLineOrAWhisperWithNoPlayerPickedIsRefused()
    {
        using World w = City("");
        w.player.Do("press CreateName/_talkRadio");
        // Sending with no text is refused on the client.
        w.player.Do("press CreateName/_SendMessage");
        w.Until(() => w.player.Show().Contains("dialog: 聊天信息不能为空!\n"));
        w.player.Do("press CreateName/_SiLiaoMessage");
        w.player.Do("type CreateName/_messageText Hi");
        w.player.Do("press CreateName/_SendMessage");
        w.Until(() => w.player.Show().Contains("dialog: 请选择一个私聊的用户!\n"));
        // Three more frames give any late send time to reach the server before checking that
        // neither sub 200 nor sub 201 went out.
        w.player.Frames(3);
        Assert.Null(Sent(w, 200));
        Assert.Null(Sent(w, 201));
    }
}
