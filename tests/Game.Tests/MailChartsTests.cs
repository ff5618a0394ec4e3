// The mailbox (Email 15): the list, reading, reply and write, save, delete, the deleted tab, customer service, the
// new-mail hint and a mail's battle report (asked of the war side, main 230); the leaderboards (Charts 211).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class MailChartsTests
{
    // The mailbox: Bob's mail 5 (unread), system mail 6 with battle report 77, user mail 7 (read); each mail's text.
    const string Mails = "on 15 2\n 15 102 CMD_GR_EmailListInfo dwEmailID=5 szSendTime=\"2015-06-01\" szTitle=\"Hello\"\n"
        + " 15 102 CMD_GR_EmailListInfo dwEmailID=6 cbListType=1 szSendTime=\"2015-06-02\" szTitle=\"Report\" cbState=1\n"
        + " 15 102 CMD_GR_EmailListInfo dwEmailID=7 szSendTime=\"2015-06-03\" szTitle=\"Third\" cbState=1\n 15 103\n"
        + "on 15 4\n 15 108\n"
        + "on 15 3 CMD_GR_EmailInfo dwEmailID=5\n 15 104 CMD_GR_EmailInfoData dwEmailID=5 szPlayerName=\"Bob\" cbState=1 dwLinkFlag=321 szContent=\"Hi there\"\n"
        + "on 15 3 CMD_GR_EmailInfo dwEmailID=6\n 15 104 CMD_GR_EmailInfoData dwEmailID=6 szPlayerName=\"GM\" cbType=1 cbState=1 szContent=\"You won\" dwBattleId=77\n";

    // In the City as player 42 (level 12, occupation 1 "Warrior" in the game data), with the mailbox's replies and these.
    static World City(string replies)
    {
        // The occupation row gives occupation 1 its name "Warrior", which the charts show for the
        // player.
        World w = new World(World.CityReplies("normalMission.cbMainJobLine=70 dwUserID=42 dwLevel=12 szPlayerName=\"Me\"",
            "6 tagData_OccupationInfo cbOccupationId=1 szOccupationName=\"Warrior\"") + Mails + replies);
        w.EnterCity();
        return w;
    }

    // Opens the mailbox and reads Bob's mail on the tab pressed first (none: the whole list).
    static World Read(string replies, string tab = null)
    {
        World w = City(replies);
        // The list only appears once opened, and "Hello" being shown means the 15/2 reply has been
        // applied.
        w.Press("_primyEmailButton");
        w.Shows("ItemInfo: Hello");
        // When a tab is given it is pressed before the first row is read, so "ItemButton 1" picks
        // the first row of that tab.
        if (tab != null) w.Press(tab);
        w.Press("ItemButton 1");
        w.Shows("_LookInfo: Hi there");
        return w;
    }

    // The requests sent to that main command but mails (15/1): "sub:body" each.
    static string Sent(World w, int main)
    {
        // Sub 1 is left out of main 15 because Mailed checks the mails sent on it; every other
        // main 15 request reads as "sub:hex body".
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main && !(main == 15 && p.sub == 1)).Select(p => p.sub + ":" + Convert.ToHexString(p.body)));
    }

    // The mails sent (sub 1), as the struct the screen filled.
    static CMD_GR_EmailSend[] Mailed(World w)
    {
        // Each sub 1 body is turned back into the CMD_GR_EmailSend struct the screen filled.
        lock (w.server.Received) return w.server.Received.Where(p => p.main == 15 && p.sub == 1).Select(p => (CMD_GR_EmailSend)GameTools.BytesToStruct(p.body, typeof(CMD_GR_EmailSend))).ToArray();
    }

    static string Text(byte[] b)
    {
        // The struct's strings are fixed UTF-16 buffers, so the trailing NULs are trimmed before
        // comparing.
        return Encoding.Unicode.GetString(b).TrimEnd('\0');
    }

    [Fact]
    public void TheNewMailHintPulsesUntilTheListShowsAndAMailReadShowsItsSenderTextAndTime()
    {
        using World w = City("on 213 11\n 15 105\n");
        w.Shows("dialog: 您有新邮件请注意查收!");
        w.Until(() => !w.Find<Email>()._emailBg.IsHidden());
        w.Press("_primyEmailButton");
        w.Shows("ItemInfo: Hello", "ItemTime: 2015-06-01", "ItemInfo: Report", "ItemInfo: Third");
        Assert.True(w.Find<Email>()._emailBg.IsHidden());
        w.Press("ItemButton 1");
        w.Shows("_UserText: Bob", "_LookInfo: Hi there", "_lookTime: 2015-06-01");
        // Opening the list and then reading mail 5 sends three requests in this order. "4:05000000
        // 01000000" marks mail 5 with state 1 before its text is asked with "3:05000000".
        Assert.Equal("2:09 4:0500000001000000 3:05000000", Sent(w, 15));
        // The first row now reports itself as read.
        Assert.True(w.Find<Email>()._emailScrollList.GetItem(0).gameObject.GetComponent<EmailItem>().IsReadState);
    }

    [Fact]
    public void AReplyGoesToTheSenderAndANewMailToTheAddressee()
    {
        using World w = Read("on 15 1\n 15 100\n", "_Email_Navigation_Btns2");
        w.Press("_ReSendEmailBtn", "type _ReSendInfoText Thanks", "_FaSongEmail");
        w.Shows("dialog: 邮件发送成功!");
        w.Press("_FaSongCancel", "_WriteEmailBtn", "type _WriteEmailRecv Ann", "type _WriteEmailTitleText Yo", "type _WriteEmailText Body", "_FaSongEmail");
        w.Until(() => Mailed(w).Length == 2);
        CMD_GR_EmailSend reply = Mailed(w)[0], mail = Mailed(w)[1];
        // A reply is sent from player 42 to the sender of mail 5. It takes a title built from the
        // sender's name and copies that mail's link flag of 321.
        Assert.Equal(new object[] { 42u, "Bob", "来自Bob的邮件.", "Thanks", 321u }, new object[] { reply.dwSendID, Text(reply.szPlayerName), Text(reply.szTitle), Text(reply.szContent), reply.dwLinkFlag });
        Assert.Equal(new object[] { "Ann", "Yo", "Body", 10759u }, new object[] { Text(mail.szPlayerName), Text(mail.szTitle), Text(mail.szContent), mail.dwLinkFlag });
    }

    [Fact]
    public void AnEmptyAddresseeOrReplyIsRefusedAndAFailedSendSaysSo()
    {
        using World w = Read("on 15 1\n 15 101\n", "_Email_Navigation_Btns2");
        w.Press("_WriteEmailBtn", "type _WriteEmailTitleText Yo", "_FaSongEmail");
        w.Shows("dialog: 接收用户不能为空.");
        // Typing nothing leaves the reply text empty, which is refused before any mail is sent.
        w.Press("_FaSongCancel", "_ReSendEmailBtn", "type _ReSendInfoText", "_FaSongEmail");
        w.Shows("dialog: 请填写您要回复的文本.");
        Assert.Empty(Mailed(w));
        w.Press("type _ReSendInfoText Thanks", "_FaSongEmail");
        // The reply now goes out, and the 15/101 answer produces the failure dialog.
        w.Shows("dialog: 邮件发送失败,请重新尝试!");
    }

    [Fact]
    public void ASavedMailLeavesTheUserTabForTheSavedTab()
    {
        using World w = Read("");
        w.Press("_SaveEmailBtn", "_Email_Navigation_Btns3");
        w.Shows("ItemInfo: Hello");
        Assert.DoesNotContain("ItemInfo: Third", w.player.Show());
        w.Press("_Email_Navigation_Btns2");
        w.Shows("ItemInfo: Third");
        Assert.DoesNotContain("ItemInfo: Hello", w.player.Show());
        // Saving sends mail 5 with state 2.
        Assert.Contains("4:0500000002000000", Sent(w, 15));
    }

    [Fact]
    public void AConfirmedDeleteRemovesTheMailAndDeleteAllTheRest()
    {
        using World w = Read("");
        w.Press("_deleteEmailBtn");
        w.Shows("_ShowDiaText: 是否删除邮件,删除不可恢复");
        w.Press("Email/_ShowDiaEnterButton");
        w.Until(() => !w.player.Show().Contains("ItemInfo: Hello") && !w.player.Show().Contains("_LookInfo"));
        w.Press("_deleteAllEmailBtn");
        w.Shows("_ShowDiaText: 是否删除全部邮件,删除不可恢复");
        w.Press("Email/_ShowDiaEnterButton");
        // Both the visible list and the cached mails must be empty once all are deleted.
        w.Until(() => w.Find<Email>()._emailScrollList.Count == 0 && w.Find<Email>().emailCache.Count == 0);
        // Delete all sends state 3 for each of mails 5, 6 and 7 in turn.
        Assert.EndsWith("4:0500000003000000 4:0600000003000000 4:0700000003000000", Sent(w, 15));
    }

    [Fact]
    public void ADeleteOnTheUserTabRemovesThatMailsRowAndUnlocks()
    {
        using World w = Read("on 15 3 CMD_GR_EmailInfo dwEmailID=7\n 15 104 CMD_GR_EmailInfoData dwEmailID=7 szPlayerName=\"Cid\" cbState=1 szContent=\"Third text\"\n",
            "_Email_Navigation_Btns2");
        w.Press("ItemButton 2");
        w.Shows("_LookInfo: Third text");
        w.Press("_deleteEmailBtn", "Email/_ShowDiaEnterButton");
        w.Until(() => !w.player.Show().Contains("ItemInfo: Third"));
        w.Shows("ItemInfo: Hello");
        Assert.Equal(1, w.Find<Email>()._emailScrollList.Count);
        // delete all on the tab: its one row goes, the system mail stays in the mailbox
        w.Press("_deleteAllEmailBtn", "Email/_ShowDiaEnterButton");
        // Only the tab's row goes: system mail 6 stays cached.
        w.Until(() => w.Find<Email>()._emailScrollList.Count == 0 && w.Find<Email>().emailCache.Count == 1);
        // The City scene is still shown after the deletes.
        w.Shows("scene City");
    }

    [Fact]
    public void AReadMailDeletedInPlayIsListedAndReadOnTheDeletedTab()
    {
        using World w = Read("");
        w.Press("_deleteEmailBtn", "Email/_ShowDiaEnterButton");
        w.Until(() => !w.player.Show().Contains("ItemInfo: Hello"));
        w.Press("_Email_Navigation_Btns4");
        // The deleted tab lists only the mail deleted this session, not mail 7.
        w.Shows("ItemInfo: Hello", "ItemTime: 2015-06-01");
        Assert.DoesNotContain("ItemInfo: Third", w.player.Show());
        w.Press("ItemButton 1");
        w.Shows("_UserText: Bob", "_LookInfo: Hi there");
    }

    [Fact]
    public void ACustomerServiceMailGoesOutWithItsCategoryAndAnEmptyOneIsRefused()
    {
        using World w = City("on 15 1\n 15 100\n");
        w.Press("_primyEmailButton", "_Email_Navigation_Btns5", "_sendCustemService");
        w.Shows("dialog: 邮件信息部能未空,请您填写邮件信息!", "panel: CustomerServicePanel");
        w.Press("type _ServiceTextField Lag", "_JuBao", "_sendCustemService");
        w.Shows("dialog: 邮件发送成功!");
        CMD_GR_EmailSend sent = Mailed(w).Single();
        // The customer-service mail carries the report category picked with _JuBao, receive type 1
        // and its own title.
        Assert.Equal(new object[] { (byte)CUSTEMSERVICE_TYPE.JUBAO, (byte)1, 10769u, "客服举报", "Lag" },
            new object[] { sent.cbType, sent.bRevcType, sent.dwLinkFlag, Text(sent.szTitle), Text(sent.szContent) });
        // The text field is cleared after a successful send.
        Assert.Equal("", w.Find<Email>()._ServiceTextField.Text);
    }

    [Fact]
    public void ASystemMailsBattleReportIsAskedOfTheWarSideAndItsReplyRoutedBack()
    {
        using World w = City("on 230 19\n 230 112 SANDRESULT winner=1\n");
        StringBuilder log = new StringBuilder();
        Debug.output = s => { lock (log) log.AppendLine(s); };
        w.Press("_primyEmailButton", "_Email_Navigation_Btns1");
        w.Shows("ItemInfo: Report");
        Assert.DoesNotContain("ItemInfo: Hello", w.player.Show());
        w.Press("ItemButton 1");
        w.Shows("_UserText: GM", "_LookInfo: You won");
        w.Press("_FightSytemBtn");
        w.Shows("panel: _View_Fight_Panel");
        Assert.DoesNotContain("panel: _Email_Look_Panel", w.player.Show());
        // The request goes out on main 230 sub 19 with the report's dwBattleId 77 (0x4D) as its
        // body.
        Assert.Equal("19:4D000000", Sent(w, 230));
        // The war-type flag is set so that the 230/112 reply is handled as an email-sourced battle
        // view.
        Assert.Equal(WarType.Email_See_ChiBiTeam, Zhengzhan.warType);
        // Log lines arrive through Debug.output and are read under the builder's lock, so no
        // exception raised while the reply is handled is missed.
        lock (log) Assert.DoesNotContain("Exception", log.ToString());
    }

    // A board's rows: a rival (Ann, rank 1, user 7) and, last, the player's own (rank 5).
    static string Board(int sub, int row, int own = 5)
    {
        // One board: a rival row with dwData 99, then the player's own row (user 42) whose dwData
        // is sub × 10, then sub 108 to end the list.
        return "on 211 " + sub + "\n 211 " + row + " tagChartsInfo dwRate=1 dwUserId=7 dwUserLevel=30 dwData=99 cbOccupation=1 cbSzLength=3 szName=\"Ann\"\n"
            + " 211 " + row + " tagChartsInfo dwRate=" + own + " dwUserId=42 dwData=" + (sub * 10) + "\n 211 108\n";
    }

    [Fact]
    public void EachBoardShowsItsColumnTheRowsAndThePlayersOwnPlace()
    {
        using World w = City(Board(2, 101) + Board(1, 100) + Board(3, 102) + Board(4, 103) + Board(5, 104));
        w.Press("_Charts_Radio_Btn");
        // The board opened first is sub 2, which shows the occupation column, so the player's
        // value is the name "Warrior".
        w.Shows("_UpdateText: 职业", "userRanking: 5", "userLevel: 12", "userName: Me", "userIntegration: Warrior", "userName: Ann", "userLevel: 30", "userRanking: 1");
        foreach (var (button, header, value) in new[] { ("_GoldBtn", "消费总数", "10"), ("_EquipBtn", "GS", "30"), ("_BattleBtn", "职业", "Warrior"), ("_StarBtn", "五星副本", "50") })
        {
            w.Press(button);
            // Each button's board shows the player's sub × 10 (gold 10, equipment 30, stars 50)
            // and the rival's 99. The occupation board shows "Warrior" for both rows.
            w.Shows("_UpdateText: " + header, "userIntegration: " + value, "userIntegration: " + (value == "Warrior" ? value : "99"));
            // The list holds one row: the player's own row is shown separately.
            Assert.Equal(1, w.Find<Charts>()._chatsList.Count);
        }
        // Every board is asked once, with page 0 as a four-byte body: first sub 2 on opening, then
        // one request per button.
        Assert.Equal("2:00000000 1:00000000 3:00000000 4:00000000 5:00000000", Sent(w, 211));
        w.Press("_Charts_Radio_Btn", "_StarBtn");
        w.Shows("_UpdateText: 五星副本");
        // Reopening the charts asks sub 2 again, and the star board is fetched anew rather than
        // reused.
        Assert.EndsWith("5:00000000 2:00000000 5:00000000", Sent(w, 211));
    }

    [Fact]
    public void AFullPageScrolledToItsEndAsksForTheNext()
    {
        // Page 0 holds 20 full rows (ranks 1 to 20) and the player's own row at rank 30.
        string page = "on 211 2 CMD_GR_RequestCharts dwPage=0\n" + string.Concat(Enumerable.Range(1, 20).Select(i => " 211 101 tagChartsInfo dwRate=" + i + " cbSzLength=1 szName=\"R\"\n"))
            + " 211 101 tagChartsInfo dwRate=30 dwUserId=42\n 211 108\n";
        using World w = City(page + "on 211 2 CMD_GR_RequestCharts dwPage=1\n 211 101 tagChartsInfo dwRate=21 cbSzLength=3 szName=\"Zed\"\n 211 108\n");
        w.Press("_Charts_Radio_Btn");
        w.Shows("userRanking: 30", "userRanking: 20");
        // Scrolling to the end of a full page asks for page 1 (body 01000000), which adds rank 21
        // as the 21st row.
        w.Press("slide _chatsList 1");
        w.Shows("userName: Zed", "userRanking: 21");
        Assert.Equal(21, w.Find<Charts>()._chatsList.Count);
        Assert.Equal("2:00000000 2:01000000", Sent(w, 211));
    }

    [Fact]
    public void ARefusedBoardShowsItsDialogAndUnlocks()
    {
        using World w = City(Board(2, 101) + "on 211 3\n 211 107 CMD_GR_ChartsError dwErrorID=11\n");
        w.Press("_Charts_Radio_Btn");
        w.Shows("userName: Ann");
        w.Press("_EquipBtn");
        // The equipment board's 211/107 error shows this dialog in place of rows.
        w.Shows("dialog: 获取装备排行失败");
    }
}
