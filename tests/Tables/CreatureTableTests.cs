/*
 * Checks the creature tables keyed by creature id: rebirth steps and their materials, recruit
 * text, experience compose cost, heroes allowed in limited compose, and the lord and growth level
 * curves. Each test writes only the rows it needs, so lookups of missing rows show the fallback
 * values.
 */
using Xunit;

// Creature ids carry the job level (grade) in their lowest hex digit: 0x1231 and 0x1235 are one creature.
public class CreatureTableTests : GameTest
{
    [Fact]
    public void RebirthRowsAnswerTheNextRebirthAndTheCreatureItBecomes()
    {
        WriteTable("creaturerebirth", new[]
        {
            new { _creatureId = 0x1231, _creatureId2 = 0x1232, _grade = 1, _level = 30, _monsterId1 = 7, _monsterId2 = 8, _monsterId3 = 9 },
            new { _creatureId = 0x1232, _creatureId2 = 0x1233, _grade = 2, _level = 40, _monsterId1 = 0, _monsterId2 = 0, _monsterId3 = 0 },
        });

        // Rebirth index 0 matches the grade 1 row of that exact creature id, so index n looks for
        // grade n + 1.
        var first = CreatureRebirthManager.GetRebirthData(0, 0x1231);
        Assert.Equal(30, first.level);
        Assert.Null(CreatureRebirthManager.GetRebirthData(1, 0x1231));   // the grade 2 row belongs to 0x1232
        Assert.Equal(40, CreatureRebirthManager.GetRebirthData(1, 0x1232).level);

        // Index 0 leads back to the creature before any rebirth, even from the final form 0x1233;
        // index 2 gives the _creatureId2 of the grade 2 row; index 3 and an unknown creature give
        // -1.
        Assert.Equal(0x1231, CreatureRebirthManager.GetCreatureIDAsRebirth(0, 0x1233));
        Assert.Equal(0x1233, CreatureRebirthManager.GetCreatureIDAsRebirth(2, 0x1231));
        Assert.Equal(-1, CreatureRebirthManager.GetCreatureIDAsRebirth(3, 0x1231));
        Assert.Equal(-1, CreatureRebirthManager.GetCreatureIDAsRebirth(1, 0x4561));

        // Material index 2 reads _monsterId3; index 3 is past the three material columns.
        Assert.Equal(9, CreatureRebirthManager.GetMaterialIDAtIndex(first, 2));
        Assert.Equal(-1, CreatureRebirthManager.GetMaterialIDAtIndex(first, 3));
    }

    [Fact]
    public void RecruitTextIsFoundForAnyGradeOfTheCreature()
    {
        WriteTable("creaturerecruitEnglish", new[] { new { _creatureId = 0x1231, _recruit = "Found in the caves", _dungeon = 5, _eventCode = 0 } });

        Assert.Equal("Found in the caves", CreatureRecruitManager.GetStringBySameCreature(0x1235));
        Assert.Equal(string.Empty, CreatureRecruitManager.GetStringBySameCreature(0x4561));
    }

    [Fact]
    public void ExpComposeCostTakesTheLordsReductionRoundedUp()
    {
        WriteTable("expcomposecost", new[] { new { _level = 10, _needGold = 1000 } });

        Assert.Equal(1000, EXPComposeCostManager.GetEXPComposeCost(10));
        LordUserManager.instance.lordData.lordMasteryPower.needGoldReduceRateInComposeCreature = 0.0125f;
        Assert.Equal(987, EXPComposeCostManager.GetEXPComposeCost(10));   // 12.5 off, rounded up to 13
        // Level 11 has no row, so the cost is 0.
        Assert.Equal(0, EXPComposeCostManager.GetEXPComposeCost(11));
    }

    [Fact]
    public void LimitedExpComposeListsEveryHeroOfTheCreature()
    {
        WriteTable("limitedexpcomposetable", new[]
        {
            new { _creatureId = 1, _hero = 10 }, new { _creatureId = 2, _hero = 20 }, new { _creatureId = 1, _hero = 11 },
        });

        // Heroes come in row order; a creature with no rows gets an empty list, not null.
        Assert.Equal(new[] { 10, 11 }, LimitedExpComposeTableManager.GetHeroIdsAtMonsterID(1));
        Assert.Empty(LimitedExpComposeTableManager.GetHeroIdsAtMonsterID(3));
    }

    [Fact]
    public void LevelTablesGiveTheLevelAnExpReaches()
    {
        WriteTable("lordleveltable", new[] { new { _totalExp = 100 }, new { _totalExp = 300 } });
        // The first row whose total exp exceeds the given exp is returned: 100 is not past 100, so
        // it gets 300, 50 gets 100, and 300 passes every row, giving null.
        Assert.Equal(300, LordLevelTableManager.GetTableAsExpectationLevel(100).totalExp);
        Assert.Equal(100, LordLevelTableManager.GetTableAsExpectationLevel(50).totalExp);
        Assert.Null(LordLevelTableManager.GetTableAsExpectationLevel(300));

        // The growth curve needs no written table; exp 0 still gives level 1, and a huge total
        // stops at MaxGrowthLevel.
        Assert.Equal(6000, GrowthLevelTableManager.GetNeededExpUntilLevel(3));
        Assert.Equal(4000, GrowthLevelTableManager.GetNeededExpForNextLevel(4));
        Assert.Equal(2, GrowthLevelTableManager.CaculateLevel(2000, 500));
        Assert.Equal(1, GrowthLevelTableManager.CaculateLevel(0, 0));
        Assert.Equal(GrowthLevelTableManager.MaxGrowthLevel, GrowthLevelTableManager.CaculateLevel(10000000, 0));
    }
}
