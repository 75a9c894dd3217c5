/*
 * Tests dungeon and hero board requests against canned board replies built by Post. The first test
 * reads, likes, posts to and deletes from one board list. Each step's expected count therefore
 * depends on the step before it.
 */
using Xunit;

public class BoardNetworkTests : NetworkTest
{
    /// <summary>
    /// Builds one post as JSON. state defaults to 0, and the read test expects a post with a
    /// non-zero state to be left out.
    /// </summary>
    static string Post(long idx, int like, string text, int state = 0)
    {
        return "{ \"idx\": " + idx + ", \"lord_idx\": 9, \"nick_name\": \"Kim\", \"content\": \"" + text + "\", \"like\": " + like + ", \"state\": " + state + " }";
    }

    [Fact]
    public void ABoardIsReadLikedPostedToAndDeletedFrom()
    {
        // The top-list post and the one active board post are kept, giving 2. Post 6 has state 1
        // and is dropped.
        Reply("READ_DUNGEON_BOARD", "{ \"top_list\": [ " + Post(5, 30, "Use fire") + " ], \"board_list\": [ " + Post(7, 1, "Go left") + ", " + Post(6, 0, "gone", 1) + " ] }");
        Reply("LIKEIT_DUNGEON_BOARD", "{ \"board_list\": [ " + Post(7, 2, "Go left") + " ] }");
        Reply("REGISTER_DUNGEON_BOARD", "{ \"board_list\": [ " + Post(8, 0, "Bring a healer") + " ] }");
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        var board = DungeonBoardContentManager.instance.GetBoardContents("1A0");

        network.SendReadDungeonBoardContents("1A0", -1);
        Assert.True(RunUntil(() => board.Count == 2));
        Assert.True(board[0].isBestContent);
        Assert.Equal("Go left", board[1].content);

        network.SendLikeDungeonBoardContent("1A0", 7);
        Assert.True(RunUntil(() => board[1].likeCount == 2));

        network.SendRegisterDungeonBoardContent("1A0", "Bring a healer");
        Assert.True(RunUntil(() => board.Count == 3));
        // The new post 8 goes in right after the best post at index 0.
        Assert.Equal(8, board[1].contentId);

        network.SendDeleteDungeonBoardContent("1A0", 8);
        Assert.True(RunUntil(() => board.Count == 2));
        // Dungeon and hero boards are kept apart, so the hero board for the same code stays empty.
        Assert.Empty(HeroBoardContentManager.instance.GetBoardContents("1A0"));
        // The like request carried like 1.
        Assert.Equal(1, (int)server.ReceivedPackets()[1]["like"]);
    }

    [Fact]
    public void AFailedPostTellsTheBoardWithoutAnAlarm()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        // The reply carries a post alongside the error, and the board must still stay empty.
        Reply("REGISTER_DUNGEON_BOARD", "{ \"ERROR\": 103, \"board_list\": [ " + Post(8, 0, "Bring a healer") + " ] }");
        var network = StartNetwork();
        BoardNetworkEventType told = BoardNetworkEventType.RegisterBoardContentSucceeded;
        EventGenerator.instance.OnDungeonBoardNetworkEvent += (type, error) => told = type;

        network.SendRegisterHeroBoardContent("1231", "Bring a healer");

        Assert.True(RunUntil(() => told == BoardNetworkEventType.RegisterBoardContentFailed));
        Assert.Empty(HeroBoardContentManager.instance.GetBoardContents("1231"));
        Assert.DoesNotContain("The server is resting.", Touchscreen.Describe());
    }
}
