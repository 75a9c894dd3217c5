/*
 * Drives the mail box against a scripted server: each Reply queues the JSON answer for a command,
 * a Send call starts the exchange, and RunUntil pumps frames until the box or the lord reaches the
 * expected state. StartLobby must set the lobby scene type after the network starts. FetchMails
 * fills the current box through the info-then-list exchange that every read test relies on. The
 * tests cover paging from the oldest held mail, rewards that leave the box, removal of an expired
 * mail on a failed read, and a read-all whose error list keeps rejected mails in the box.
 */
using Xunit;

public class MailTests : NetworkTest
{
    NetworkManager StartLobby()
    {
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        return network;
    }

    [Fact]
    public void TheMailListIsFetchedByPagesAfterTheOldestMailHeld()
    {
        // The info reply announces 3 mails of kind 1, but the first list reply brings only two, 30
        // and 20.
        Reply("GET_MAIL_INFO", "{ \"mail_count_list\": [ { \"m_kind\": 1, \"mail_count\": 3, \"expire_date\": \"2099-01-01T00:00:00Z\" } ] }");
        Reply("GET_MAIL_LIST", "{ \"mails\": [ { \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 2 }, { \"mail_idx\": 20, \"m_kind\": 1, \"item_type\": 2 } ] }");
        var network = StartLobby();
        var box = MailManager.instance.GetMailBox(MailKind.Mail);

        network.SendGetMailInfo();
        Assert.True(RunUntil(() => box.mailContainer.Count == 2));
        // This second page repeats mail 20. The count must reach 3, not 4, with 10 landing in the
        // third place after 30 and 20.
        Reply("GET_MAIL_LIST", "{ \"mails\": [ { \"mail_idx\": 20, \"m_kind\": 1, \"item_type\": 2 }, { \"mail_idx\": 10, \"m_kind\": 1, \"item_type\": 2 } ] }");
        network.SendGetMailInfo();

        Assert.True(RunUntil(() => box.mailContainer.Count == 3));
        // The page request should carry the oldest held index, 20, and a count of 1: the 3
        // announced minus the 2 already held.
        var page = server.ReceivedPackets()[3];
        Assert.Equal(20L, (long)page["mail_idx"]);
        Assert.Equal(1, (int)page["count_of_list"]);
        Assert.Equal(10, box.mailContainer[2].mailID);
    }

    /// <summary>Fills the mail tab with the mails of the list reply.</summary>
    MailBox FetchMails(NetworkManager network, string mails)
    {
        // An empty count list lets the list reply alone decide what the box holds. The wait
        // returns once any mail has arrived.
        Reply("GET_MAIL_INFO", "{ \"mail_count_list\": [] }");
        Reply("GET_MAIL_LIST", "{ \"mails\": [ " + mails + " ] }");
        var box = MailManager.instance.GetCurrentMailBox();
        network.SendGetMailInfo();
        Assert.True(RunUntil(() => box.mailContainer.Count > 0));
        return box;
    }

    [Fact]
    public void ReadingAGoldMailGivesTheLordTheGoldAndTakesTheMailOut()
    {
        var network = StartLobby();
        var box = FetchMails(network, "{ \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 2, \"param\": [ \"500\" ] }");
        Reply("READ_MAIL", "{ \"recv_mail\": { \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 2 }, \"lord_info\": { \"gold\": 1500 } }");

        network.SendReadMail(30);

        // The expected gold is the value in the reply's lord_info, so the test waits on that
        // before checking that mail 30 has left the box.
        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 1500));
        Assert.Empty(box.mailContainer);
    }

    [Fact]
    public void ReadingAGachaMailWhoseReplyAddsNoBookEntriesTakesTheMailOut()
    {
        var network = StartLobby();
        var box = FetchMails(network, "{ \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 19, \"param\": [ \"0\" ] }");
        // Empty equipment and item lists give the gacha reward nothing to add, and the mail must
        // still leave the box.
        Reply("READ_MAIL", "{ \"recv_mail\": { \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 19 }, \"equipments\": [], \"items\": [] }");

        network.SendReadMail(30);

        Assert.True(RunUntil(() => box.mailContainer.Count == 0));
    }

    [Fact]
    public void AnExpiredMailIsTakenOutOfTheBoxWhenItsReadFails()
    {
        var network = StartLobby();
        var box = FetchMails(network, "{ \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 2 }");
        Reply("READ_MAIL", "{ \"ERROR\": 401 }");

        network.SendReadMail(30);

        Assert.True(RunUntil(() => box.mailContainer.Count == 0));
        // Besides dropping the mail, the failed read must put the expired-mail message on screen.
        Assert.Contains("ERROR_MAIL_EXPIRED", Touchscreen.Describe());
    }

    [Fact]
    public void ReadingAllMailsTakesOutThoseTheServerGaveAndKeepsTheRejectedOne()
    {
        var network = StartLobby();
        var box = FetchMails(network, "{ \"mail_idx\": 30, \"m_kind\": 1, \"item_type\": 2, \"param\": [ \"500\" ] }, " +
            "{ \"mail_idx\": 20, \"m_kind\": 1, \"item_type\": 2, \"param\": [ \"700\" ] }, { \"mail_idx\": 10, \"m_kind\": 1, \"item_type\": 99 }");
        // Only mail 20 is rejected. Mail 10 is never asked for and stays, so the box ends as 20
        // then 10, with 30 gone.
        Reply("READ_MAIL_ALL", "{ \"error_list\": [ { \"mail_idx\": 20, \"error_code\": 401 } ], \"lord_info\": { \"gold\": 1500 } }");

        network.SendReadMailAll(new System.Collections.Generic.List<long> { 30, 20 });

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 1500));
        Assert.Equal(new long[] { 20, 10 }, box.mailContainer.ConvertAll(m => m.mailID));
    }
}
