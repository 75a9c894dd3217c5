/*
 * Checks limit counts and the attack teams. A server daily count replaces the stored value, while
 * a client count adds to it. A period reset removes only that period's counts and raises one
 * update event. Team slots ignore a team index out of range, and a slot holding -1 counts as
 * empty. The creature check also matches other grades of a creature in the played team.
 */
using System.Collections.Generic;
using Xunit;

public class LimitAndTeamStateTests : GameTest
{
    [Fact]
    public void ServerCountsReplaceClientCountsAddAndAPeriodResetForgetsIts()
    {
        var limits = LimitCountManager.instance;
        var resets = new List<LimitCountEvent>();
        EventGenerator.instance.OnUpdateLimitCount += (type, id) => resets.Add(type);

        limits.AddLimitCount(new DailyCountInfo { daily_type = LimitCountType.ShopPurchaseCount, daily_code = "1A", limit_type = LimitCountPeriodType.Daily, daily_count = 2 });
        // The second server count of 3 replaces the 2 rather than adding to it. The code "1A" is
        // read as 0x1A.
        limits.AddLimitCount(new DailyCountInfo { daily_type = LimitCountType.ShopPurchaseCount, daily_code = "1A", limit_type = LimitCountPeriodType.Daily, daily_count = 3 });
        Assert.Equal(3, limits.GetLimitCount(LimitCountType.ShopPurchaseCount, 0x1A));

        var hired = new LimitCountInfo(LimitCountType.DungeonMercenary, LimitCountPeriodType.Week, 42) { usedCount = 1 };
        limits.AddLimitCount(hired);
        // Client counts add up, 1 + 1 = 2.
        limits.AddLimitCount(new LimitCountInfo(LimitCountType.DungeonMercenary, LimitCountPeriodType.Week, 42) { usedCount = 1 });
        Assert.Equal(2, limits.GetLimitCount(LimitCountType.DungeonMercenary, 42));

        limits.ResetDaliyData(LimitCountPeriodType.Daily);
        Assert.Null(limits.GetLimitCountInfo(LimitCountType.ShopPurchaseCount, 0x1A));
        Assert.Equal(2, limits.GetLimitCount(LimitCountType.DungeonMercenary, 42));
        // One daily reset raises exactly one UpdateACC event.
        Assert.Equal(new[] { LimitCountEvent.UpdateACC }, resets);
    }

    [Fact]
    public void TheTeamPlayedListsItsMembersAndKnowsItsCreatures()
    {
        var teams = AttackTeamManager.instance;
        InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "110251" }));
        teams.playedTeamIndex = 1;
        teams.SetMember(1, 0, -1);
        // Team 1 has -1 in slot 0 and instance 7 in slot 2. Only 7 is listed, because -1 is
        // skipped.
        teams.SetMember(1, 2, 7);
        teams.SetMember(0, 0, 8);
        teams.SetMember(5, 0, 9);                              // no sixth team

        Assert.Equal(new List<long> { 7 }, teams.GetCurrentTeamInstanceIdList());
        Assert.True(teams.IsEquipCreature(0x110253));        // another grade of the same creature
        Assert.False(teams.IsEquipCreature(0x120021));
        // Team 5 was never set, so its slot reads -1.
        Assert.Equal(-1, teams.GetMember(5, 0));
    }
}
