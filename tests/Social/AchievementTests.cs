/*
 * Checks the achievement manager against a small achievement table. Login seeding puts the first
 * step of each chain into its tab. Completing a code fires the completion notification and makes
 * it rewardable. Taking the reward fires the reward event and moves the same object on to the
 * chain's next step. Completing the chain's last step leaves it in place, marked rewarded. The
 * table is written first because the seeding loop reads its rows through AchieveDataManager.
 */
using Xunit;

public class AchievementTests : GameTest
{
    [Fact]
    public void ACodeFindsItsTabAndChainAndItsRewardMovesTheChainOn()
    {
        // Tab 1 holds two chains with an order-1 step: 0x1038xx with two steps and 0x104001 with
        // one. Tab 0 holds one daily code.
        WriteTable("achievedata", new object[]
        {
            new { _achieveNumber = 0x000101, _achieveTap = 0, _achieveOrder = 1, _achieveCondition = 3, _achievePoint = 5, _achieveName = "Daily" },
            new { _achieveNumber = 0x103801, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 1, _achievePoint = 10, _achieveName = "Story 1" },
            new { _achieveNumber = 0x103802, _achieveTap = 1, _achieveOrder = 2, _achieveCondition = 1, _achievePoint = 20, _achieveName = "Story 2" },
            new { _achieveNumber = 0x104001, _achieveTap = 1, _achieveOrder = 1, _achieveCondition = 2, _achievePoint = 10, _achieveName = "Other" },
        });
        var manager = AchievementManager.instance;
        // The login seeding: the first step of every chain, twice (a second login adds nothing).
        for (int login = 0; login < 2; login++)
            foreach (var desc in AchieveDataManager.instance.data)
                if (desc.achieveOrder == 1)
                    manager.AddAchievement((AchievementType)desc.achieveTap, new Achievement(desc.achieveNumber));
        // Two order-1 rows sit in tab 1, so the count is 2 after two logins only if a repeated
        // code is not added twice.
        Assert.Equal(2, manager.GetCount(AchievementType.Dungeon));
        Assert.Equal(AchievementType.Daily, Achievement.GetAchievementType(0x000101));

        Achievement completed = null;
        // The handlers are attached before any completion so that the captured values prove which
        // object and which id were passed.
        manager.AchievementCompletedNotification += a => completed = a;
        int rewarded = -1;
        EventGenerator.instance.OnAchievementRewardEvent += id => rewarded = id;

        // The code's first hex digit names the tab; the later step is found through its chain.
        var story = manager.SetAchievementToSubjected(0x103801);
        Assert.Same(story, completed);
        Assert.True(story.isRewardable);
        // 0x205001 was never seeded, so there is nothing to complete and null comes back.
        Assert.Null(manager.SetAchievementToSubjected(0x205001));
        manager.Sort(AchievementType.Dungeon);
        Assert.Same(story, manager.GetAchievementAt(AchievementType.Dungeon, 0));

        // The reward event carries the id that was completed, 0x103801, and not the step the
        // achievement moves on to.
        manager.TakeAndApplyReward(AchievementType.Dungeon, 0x103801, new Result_REQ_REWARD_ACHIEVE());
        Assert.Equal(0x103801, rewarded);
        Assert.Equal(0x103802, story.managedId);
        Assert.False(story.isRewardable);
        // After moving on to 0x103802 the entry can still be found by the chain's first code, so
        // one object stands for the whole chain.
        Assert.Same(story, manager.GetAchievementByManagedSubjectId(AchievementType.Dungeon, 0x103801));
        manager.Sort(AchievementType.Dungeon);
        Assert.Equal(0x103802, manager.GetAchievementAt(AchievementType.Dungeon, 0).managedId);

        // The last step's completion keeps it there, rewarded.
        story.UpdateAsRewarded(AchieveDataManager.instance.GetDataByManagedAchievementId(0x103802));
        Assert.True(story.isRewarded);
        Assert.Equal(0x103802, story.managedId);
    }
}
