/*
 * Checks how the laboratory tools (collection, draw cuts, receipt, gene culture) take their state
 * from server replies: a daily reset that fetches the laboratory info again, a gold collection, a
 * gene culture, and a login whose laboratory reply fails. Each test sets its replies first and
 * then starts the network in the lobby scene.
 */
using System.IO;
using Xunit;

public class LaboratoryNetworkTests : NetworkTest
{
    /// <summary>
    /// One tool entry reused across replies; its level 3, exp 7 and use_count 2 are the numbers the
    /// assertions look for.
    /// </summary>
    const string Tool = "{ \"level\": 3, \"exp\": 7, \"left_time\": 0, \"use_count\": 2, \"cash_count\": 1 }";

    NetworkManager StartInLobby()
    {
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        return network;
    }

    [Fact]
    public void TheDailyResetRefreshesTheToolsFromTheLaboratoryInfo()
    {
        Reply("UPDATE_DAILY_DATA", "{ \"left_seconds\": 100, \"daily_counts\": [] }");
        // The first three entries are identical, so the test does not pin which manager reads
        // which of them; the fourth, with use_count 4, must reach GeneCultureManager.
        Reply("GET_LABORATORY_INFO", "{ \"info\": [ " + Tool + ", " + Tool + ", " + Tool + ", { \"left_time\": 50, \"use_count\": 4 } ] }");
        var network = StartInLobby();

        network.SendDailyDataUpdate();

        Assert.True(RunUntil(() => GeneCultureManager.instance.useCount == 4));
        Assert.Equal(3, GoodsCollectionManager.instance.level);
        Assert.Equal(7, GoodsDrawCutsManager.instance.exp);
        Assert.Equal(2, GoodsReceiptManager.instance.useCount);
    }

    [Fact]
    public void ACollectionPaysTheLordAndSetsTheCollectorsWait()
    {
        Reply("USE_LABORATORY", "{ \"info\": { \"level\": 4, \"exp\": 1, \"left_time\": 600 }, \"lord_info\": { \"gold\": 1500 } }");
        var network = StartInLobby();

        network.SendGoodsCollection(GoodsCollectionType.Gold, false);

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 1500));
        Assert.Equal(4, GoodsCollectionManager.instance.level);
        // The request must name the collection tool, and both sides are cast to int for the
        // comparison.
        Assert.Equal((int)GoodsCollectionLaboraty.Collection, (int)server.ReceivedPackets()[0]["tool_type"]);
    }

    [Fact]
    public void ACultureGivesTheGenesAndSpendsTheItem()
    {
        WriteTable("itemdata", new[] { new { _itemId = 0x10, _function = 0 } });
        Reply("REQ_TRANSFORM_GENE", "{ \"reward_genes\": { \"gene_code\": \"1231\", \"gene_count\": 12 }, " +
            "\"item\": { \"item_idx\": 1, \"item_code\": \"10\", \"item_count\": 2 }, \"lab_info\": { \"use_count\": 1, \"left_time\": 60 } }");
        var network = StartInLobby();
        // Three of item 0x10 are seeded, so the reply's count of 2 shows that one was spent.
        InventoryItemManager.instance.UpdateItem(new ItemInfo { item_idx = 1, item_code = "10", item_count = 3 });

        network.SendGeneCulture("10", 0x1231);

        Assert.True(RunUntil(() => GeneCultureManager.instance.lastGeneID == 0x1231));
        Assert.Equal(12, GeneDataManager.instance.GetGeneData(0x1231).haveCount);
        Assert.Equal(12, GeneCultureManager.instance.lastGeneCount);
        Assert.Equal(2, InventoryItemManager.instance.GetItemCount(0x10));
        Assert.Equal(1, GeneCultureManager.instance.useCount);
    }

    [Fact]
    public void AFailedLaboratoryReplyAtLoginStillLetsTheLobbyOpen()
    {
        // Copies every default reply and the shipped data tables so that the full login flow can
        // run through to the lobby.
        foreach (var file in Directory.GetFiles(GameServer.Server.DefaultRepliesFolder))
            File.Copy(file, Path.Combine(replies, Path.GetFileName(file)), true);
        CopyShipped("datatable");
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        // The error reply still holds four tool entries at level 3; the lobby must open and show
        // the out-of-service text while the collector stays at level 1, so data that arrives with
        // an error is not applied.
        Reply("GET_LABORATORY_INFO", "{ \"ERROR\": 103, \"info\": [ " + Tool + ", " + Tool + ", " + Tool + ", " + Tool + " ] }");
        var network = StartInLobby();

        network.SendGetMyInfo();

        Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.MainLobby), 20));
        Assert.Contains("The server is resting.", Touchscreen.Describe());
        Assert.Equal(1, GoodsCollectionManager.instance.level);
    }
}
