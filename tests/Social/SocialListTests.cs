/*
 * Checks the friend, mail and board lists. A friend list keys entries by lord id, so a repeat
 * replaces the old entry in its slot and a removal returns the entry or null. A mailbox keeps mail
 * in the order it was added and drops one from its total when a mail is removed. A board drops
 * exact duplicates, keeps a best copy and a normal copy of the same post, and lists best posts
 * first. Each manager keeps separate lists per type, kind or board code.
 */
using System.Collections.Generic;
using Xunit;

public class SocialListTests : GameTest
{
    /// <summary>
    /// list_idx and friend_idx both take the given id, so a test can find the lord by either.
    /// </summary>
    static LordFriend Lord(long id, string nick) { return new LordFriend { list_idx = id, friend_idx = id, friend_nick = nick }; }

    [Fact]
    public void AFriendListHoldsEachLordOnce()
    {
        var friends = FriendManager.instance;
        friends.AddFriend(FriendType.Game, new FriendInfo(Lord(7, "Ann"), FriendType.Game));
        friends.AddFriend(FriendType.Game, new FriendInfo(Lord(8, "Bo"), FriendType.Game));
        // Accepting a lord already listed replaces his entry where it stands.
        friends.AddFriend(FriendType.Game, new FriendInfo(Lord(7, "Ann II"), FriendType.Game));
        Assert.Equal(2, friends.GetCount(FriendType.Game));
        // Ann's replacement keeps index 0 and takes the new nickname, and the count stays 2.
        Assert.Equal("Ann II", friends.GetFriendAtIndex(FriendType.Game, 0).nickName);

        friends.GetFriend(FriendType.Game, 8).isSendFriendshipPoint = true;
        // The daily reset clears the flag that a friendship point was already sent.
        friends.ResetDaliyData();
        Assert.False(friends.GetFriend(FriendType.Game, 8).isSendFriendshipPoint);

        Assert.Equal("Bo", friends.RemoveFriend(FriendType.Game, 8).nickName);
        // The second removal of lord 8 returns null because he is already gone.
        Assert.Null(friends.RemoveFriend(FriendType.Game, 8));
        // An index in an empty list of another friend type returns null.
        Assert.Null(friends.RemoveFriendAt(FriendType.DungeonRecommendMercenary, 0));
    }

    [Fact]
    public void AMailboxPagesFromItsOldestMailAndCountsReadOnesOff()
    {
        var mail = MailManager.instance;
        // The request kind chooses which box counts as current.
        mail.mailRequsetTempInfo.mailKind = MailKind.Event;
        MailBox box = mail.GetCurrentMailBox();
        Assert.Same(mail.GetMailBox(MailKind.Event), box);
        // The total is the server's count of mails, kept apart from the two mails actually held.
        box.totalMailCount = 3;
        foreach (long id in new long[] { 30, 20 })
            box.AddMail(new MailInfo(new MailListInfo { mail_idx = id, m_kind = MailKind.Event, item_type = (int)ServerResourceType.Gold, send_type = MailSendType.AttendanceReward, param = new List<string> { "500" } }));

        // The next page starts after the last mail held.
        Assert.Equal(20, box.mailContainer[box.mailContainer.Count - 1].mailID);
        MailInfo gold = box.GetMail(30);
        // The mail indexer reads its parameter list by position, and position 1 is past the single
        // "500", so it gives an empty string.
        Assert.Equal("500", gold[0]);
        Assert.Equal(string.Empty, gold[1]);

        box.RemoveMail(30);
        Assert.Null(box.GetMail(30));
        // Removing a mail lowers the stored total from 3 to 2.
        Assert.Equal(2, box.totalMailCount);
        // The Mail box stays empty because adding to the Event box touched no other kind.
        Assert.Empty(mail.GetMailBox(MailKind.Mail).mailContainer);
    }

    [Fact]
    public void ABoardKeepsBestPostsFirstAndOneCopyOfEachKind()
    {
        var boards = DungeonBoardContentManager.instance;
        BoardContents Post(long id, int like) { return new BoardContents { idx = id, like = like, content = "post " + id }; }
        // Post 5 is added as both a normal and a best copy. Post 9 is added twice with the same
        // values.
        boards.AddBoardContent("100020", new BoardBaseContent(Post(5, 1), false));
        boards.AddBoardContent("100020", new BoardBaseContent(Post(9, 2), false));
        boards.AddBoardContent("100020", new BoardBaseContent(Post(5, 7), true));
        boards.AddBoardContent("100020", new BoardBaseContent(Post(4, -9), true));
        boards.AddBoardContent("100020", new BoardBaseContent(Post(9, 2), false));
        boards.SortAndDistinct("100020");

        var order = boards.GetBoardContents("100020").ConvertAll(c => (c.contentId, c.isBestContent));
        // Best copies come first. The repeated normal post 9 is left once, and post 5 stays twice,
        // once as best and once as normal.
        Assert.Equal(new[] { (4L, true), (5L, true), (9L, false), (5L, false) }, order);
        Assert.Equal(2, boards.FindBoardContents("100020", 5).Count);
        // Removing by id takes both copies of post 5.
        boards.RemoveBoardContent("100020", 5);
        Assert.Empty(boards.FindBoardContents("100020", 5));
        // Hero boards share no lists with dungeon boards.
        Assert.Empty(HeroBoardContentManager.instance.GetBoardContents("100020"));
    }
}
