/*
 * Covers starting, recovering and rewarding expeditions, plus a side-story reward, through the
 * fake server. The tests share one canned expedition record and a lobby that starts with 100
 * friendship points, so changes in friendship and gold can be read against known starting values.
 */
using Xunit;

public class ExpeditionTests : NetworkTest
{
    /// <summary>
    /// One expedition record used by both the start and refetch replies: ex_idx 9 in slot 1, region
    /// "100", hero 5, friend 77, and -1 in the second friend slot.
    /// </summary>
    const string Expedition = "{ \"ex_idx\": 9, \"ex_slot\": 1, \"region_code\": \"100\", \"ex_time\": 60, \"left_seconds\": 3600, " +
        "\"my_crs_idx\": 5, \"friend_idx_1\": 77, \"friend_idx_2\": -1 }";

    NetworkManager StartLobby()
    {
        // A region row with id 256 matches region code "100" read as hex.
        WriteTable("regiondata", new[] { new { _regionId = 256 } });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        LordUserManager.instance.lordUser.friendShipPoint = 100;
        return network;
    }

    [Fact]
    public void StartingAnExpeditionKeepsItAndPaysTheFriendsHero()
    {
        Reply("START_EXPEDITION", "{ \"expedition\": " + Expedition + ", \"left_fp\": 70 }");
        var network = StartLobby();

        network.SendStartExpedition(1, 0x100, 5, new long[] { 77 }, new[] { "10a" });

        Assert.True(RunUntil(() => ExpeditionManager.instance.GetExpedition(9) != null));
        Assert.Equal(256, ExpeditionManager.instance.GetExpedition(9).regionID);
        // left_fp 70 replaces the starting 100 friendship points.
        Assert.Equal(70, LordUserManager.instance.lordUser.friendShipPoint);
        Assert.Same(ExpeditionManager.instance.GetExpedition(9), ExpeditionManager.instance.GetExpeditionFromFriendID(77));
    }

    [Fact]
    public void AnExpeditionAlreadyStartedOnTheServerIsFetchedAgain()
    {
        // Error 501 on start is expected to make the client fetch GET_MY_EXPEDITION_INFO and take
        // the expedition from that reply.
        Reply("START_EXPEDITION", "{ \"ERROR\": 501 }");
        Reply("GET_MY_EXPEDITION_INFO", "{ \"expeditions\": [ " + Expedition + " ] }");
        var network = StartLobby();

        network.SendStartExpedition(1, 0x100, 5, new long[] { 77 }, new[] { "10a" });

        Assert.True(RunUntil(() => ExpeditionManager.instance.GetExpedition(9) != null));
        // No left_fp arrives on this path, so friendship stays at 100.
        Assert.Equal(100, LordUserManager.instance.lordUser.friendShipPoint);
    }

    [Fact]
    public void AnExpeditionsRewardGoesToTheLordAndEndsIt()
    {
        Reply("START_EXPEDITION", "{ \"expedition\": " + Expedition + ", \"left_fp\": 70 }");
        Reply("EXPEDITION_RESULT", "{ \"ex_slot\": 1, \"lord_info\": { \"gold\": 800 }, \"creature_info\": { \"crs_idx\": 5, \"crs_level\": 3 } }");
        var network = StartLobby();
        LordUserManager.instance.lordUser.gold = 300;
        network.SendStartExpedition(1, 0x100, 5, new long[] { 77 }, new[] { "10a" });
        Assert.True(RunUntil(() => ExpeditionManager.instance.GetExpedition(9) != null));

        network.SendRewardExpedition(9, false);

        Assert.True(RunUntil(() => ExpeditionManager.instance.GetExpedition(9) == null));
        Assert.Equal(800, LordUserManager.instance.lordUser.gold);
        // The stored reward is the gain from the 300 gold held before to the reply's 800, which is
        // 500.
        Assert.Equal(500, ExpeditionManager.instance.expeditionServerReward.rewardGold);
    }

    [Fact]
    public void ASideStorysRewardGoesToTheLord()
    {
        WriteTable("subscenedata", new[] { new { _subsceneId = 3 } });
        Reply("RECV_REWARD_SUB_STORY", "{ \"lord_info\": { \"gold\": 900 }, \"add_equip\": { \"equip_idx\": 41, \"equip_code\": \"1\" } }");
        var network = StartLobby();

        network.SendRecvRewardSubStory(3);

        Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 900));
        // The add_equip entry puts equipment 41 into the equipment inventory.
        Assert.NotNull(InventoryEquipmentManager.instance.GetItem(41));
    }
}
