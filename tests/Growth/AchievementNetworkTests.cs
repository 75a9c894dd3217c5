/*
 * Tests the achievement network flow on seeded chains: one daily achievement and a two-step
 * dungeon chain. StartWithChains registers only the first step of each chain. A later step
 * appearing therefore shows that claiming the reward moved the chain on.
 */
using Xunit;

public class AchievementNetworkTests : NetworkTest
{
    NetworkManager StartWithChains()
    {
        // Achievement numbers pair a type with a two-digit order: 0x103801 and 0x103802 are orders
        // 1 and 2 of type 1038 on tab 1.
        WriteTable("achievedata", new object[]
        {
            new { _achieveNumber = 0x000101, _achieveTap = 0, _achieveOrder = 1, _achieveCondition = 3, _achievePoint = 5 },
            new { _achieveNumber = 0x103801, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 4, _achievePoint = 10 },
            new { _achieveNumber = 0x103802, _achieveTap = 1, _achieveOrder = 2, _achieveCondition = 8, _achievePoint = 20 },
        });
        var network = StartNetwork();
        GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
        foreach (var desc in AchieveDataManager.instance.data)
            if (desc.achieveOrder == 1)
                AchievementManager.instance.AddAchievement((AchievementType)desc.achieveTap, new Achievement(desc.achieveNumber));
        return network;
    }

    [Fact]
    public void TheListsSetTheCountsAndAClaimedRewardMovesTheChainOn()
    {
        Reply("GET_ACHIEVE_DAILY_LIST", "{ \"achieve_point\": 40, \"achieve_list\": [ { \"count_type\": \"000101\", \"count\": 3 } ] }");
        // p_type "1038" and p_order "01" combine into 0x103801. Its count of 4 meets its condition
        // of 4, making it rewardable, just as the daily count of 3 meets condition 3.
        Reply("GET_ACHIEVE_PERMANENT_LIST", "{ \"achieve_point\": 40, \"permanent_ing_list\": [ { \"p_type\": \"1038\", \"p_order\": \"01\", \"p_count\": 4, \"tap_idx\": 1 } ], \"permanent_completion_list\": [] }");
        Reply("REQ_REWARD_ACHIEVE", "{ \"lord_info\": { \"gold\": 900 } }");
        var network = StartWithChains();
        var achievements = AchievementManager.instance;

        network.SendGetAllAchievements();

        Assert.True(RunUntil(() => achievements.GetAchievement(AchievementType.Dungeon, 0x103801).isRewardable));
        Assert.True(achievements.GetAchievement(AchievementType.Daily, 0x000101).isRewardable);

        network.SendReqAchievementReward(0x103801);

        Assert.True(RunUntil(() => achievements.GetAchievement(AchievementType.Dungeon, 0x103802) != null));
        Assert.Equal(900, LordUserManager.instance.lordUser.gold);
        // Index 2 is the claim, which follows the daily and permanent list requests sent by
        // SendGetAllAchievements.
        Assert.Equal("103801", server.ReceivedPackets()[2]["acv_code"].ToString());
    }

    [Fact]
    public void AFailedClaimTellsTheScreenWithoutAnAlarmAndKeepsTheReward()
    {
        WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_OUT_OF_SERVICE\": \"The server is resting.\" }");
        Reply("REQ_REWARD_ACHIEVE", "{ \"ERROR\": 103 }");
        var network = StartWithChains();
        // Marked rewardable by hand because no list request runs in this test.
        AchievementManager.instance.SetAchievementToSubjected(0x103801);
        ErrorCodes failed = ErrorCodes.SUCCESS;
        EventGenerator.instance.OnAchievementNetworkEvent += (type, error) => { if (type == AchievementNetworkEventType.GetAchievementRewardFailed) failed = error; };

        network.SendReqAchievementReward(0x103801);

        Assert.True(RunUntil(() => failed == ErrorCodes.ERROR_OUT_OF_SERVICE));
        Assert.True(AchievementManager.instance.GetAchievement(AchievementType.Dungeon, 0x103801).isRewardable);
        // The failure reaches listeners through OnAchievementNetworkEvent, but no error text is
        // shown, and the reward stays claimable.
        Assert.DoesNotContain("The server is resting.", Touchscreen.Describe());
    }
}
