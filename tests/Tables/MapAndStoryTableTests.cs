/*
 * Checks lookups in the map object, sub-scene line, skill effect, random reward, rematch, time
 * string and tutorial tables, each with rows written just for the test, including what comes back
 * for ids or values with no row.
 */
using Xunit;

public class MapAndStoryTableTests : GameTest
{
    [Fact]
    public void MapObjectIsPickedByCumulativeSummonRateThenShiftedByTheOffset()
    {
        WriteTable("mapobjectdata", new[]
        {
            new { _objectId = 10, _objectGroup = 1, _summonRate = 30 },
            new { _objectId = 20, _objectGroup = 1, _summonRate = 50 },
            new { _objectId = 30, _objectGroup = 1, _summonRate = 20 },
            new { _objectId = 11, _objectGroup = 2, _summonRate = 0 },
            new { _objectId = 21, _objectGroup = 2, _summonRate = 0 },
        });
        var manager = MapObjectDataManager.instance;

        // Group 1's rates 30, 50 and 20 make bands up to 30, 80 and 100; 45 lands in the second,
        // id 20, and offset 0 keeps it.
        Assert.Equal(20, manager.GetRandomMapObjectData(1, 0, 45f).objectId);
        // 80 still counts as the second band, so id 20 plus offset 1 gives 21.
        Assert.Equal(21, manager.GetRandomMapObjectData(1, 1, 80f).objectId);
        Assert.Equal(10, manager.GetRandomMapObjectData(1, 0, 0f).objectId);    // no band: first of the group
        // 150 is past the group total of 100 and also falls to the first object, 10, shifted to
        // 11.
        Assert.Equal(11, manager.GetRandomMapObjectData(1, 1, 150f).objectId);
        Assert.Null(manager.GetRandomMapObjectData(1, 1, 95f));                 // 30 + 1 is not in the table
        Assert.Null(manager.GetRandomMapObjectData(3, 0, 10f));
    }

    [Fact]
    public void SubSceneLinesAreTheFirstContiguousRunOfTheScene()
    {
        WriteTable("sslinedataEnglish", new[]
        {
            new { _ssLineId = 1, _subsceneId = 4 },
            new { _ssLineId = 2, _subsceneId = 5 },
            new { _ssLineId = 3, _subsceneId = 5 },
            new { _ssLineId = 4, _subsceneId = 6 },
            new { _ssLineId = 5, _subsceneId = 5 },
        });

        var lines = SSLineDataManager.instance.GetSubSceneLineData(5);
        // Rows 2 and 3 are taken; row 4 ends the run, so the later row 5 of scene 5 is left out.
        Assert.Equal(new[] { 2, 3 }, System.Array.ConvertAll(lines, l => l.ssLineId));
        Assert.Empty(SSLineDataManager.instance.GetSubSceneLineData(9));
    }

    [Fact]
    public void SkillFxRowsOfACreatureFillAtMostFiveSlots()
    {
        var rows = new object[7];
        for (int i = 0; i < 6; ++i) rows[i] = new { _creatureId = 7, _creaturePrefeb = "Orc" };
        rows[6] = new { _creatureId = 8, _creaturePrefeb = "Elf_Archer" };
        WriteTable("skillfxdata", rows);

        // Six rows of creature 7 leave no slot empty.
        Assert.DoesNotContain(null, SkillFxDataManager.GetDataWithcreatureID(7));
        // The lower-case name finds the Elf_Archer row; its one row fills slot 0 and the rest stay
        // null.
        var elf = SkillFxDataManager.GetDataWithCreaturePrefabName("elf_archer");
        Assert.Equal(8, elf[0].creatureId);
        Assert.Null(elf[1]);
        // An unknown creature still gets an array, only of nulls.
        Assert.All(SkillFxDataManager.GetDataWithcreatureID(9), Assert.Null);
    }

    [Fact]
    public void RewardPreviewsListDistinctIdsOfTheirCategory()
    {
        WriteTable("randomrewardtable", new[]
        {
            new { _weightTable = 3, _category = 2, _rewardId = 500 },
            new { _weightTable = 3, _category = 1, _rewardId = 900 },
            new { _weightTable = 3, _category = 2, _rewardId = 501 },
            new { _weightTable = 3, _category = 2, _rewardId = 500 },
            new { _weightTable = 4, _category = 2, _rewardId = 502 },
        });

        // Category 2 of weight 3 gives 500 and 501 with the repeat dropped; the monster list reads
        // category 1, and weight 4 has none of it.
        Assert.Equal(new[] { 500, 501 }, RandomRewardTableManager.GetPossibleItem(3));
        Assert.Equal(new[] { 900 }, RandomRewardTableManager.GetMonsterPossible(3));
        Assert.Empty(RandomRewardTableManager.GetMonsterPossible(4));
    }

    [Fact]
    public void RematchProductFollowsTheRetryCountUpToTheLastRow()
    {
        WriteTable("stagerematchingdata", new[]
        {
            new { _stagerematchingNo = 1, _shopId = 100 },
            new { _stagerematchingNo = 2, _shopId = 200 },
            new { _stagerematchingNo = 3, _shopId = 300 },
        });
        var manager = StagerematchingDataManager.instance;

        Assert.Equal(200, manager.GetRematchingProductId(2));
        // Retry counts past the last row use its product, 300; count 0 has no row and gives -1.
        Assert.Equal(300, manager.GetRematchingProductId(7));
        Assert.Equal(-1, manager.GetRematchingProductId(0));
    }

    [Fact]
    public void TimeStringDefinesComeFromTheResourcesFolder()
    {
        // This table is written under Resources rather than through WriteTable, so it is read from
        // that folder's path.
        WriteData("Resources/DefineResources/DataTable/TimeStringListDefine.json",
            "{\"_data\":[{\"_stringId\":1200,\"_define\":2}]}");

        Assert.True(TimeStringListDefineManager.HasData(1200, 2));
        Assert.False(TimeStringListDefineManager.HasData(1200, 3));
    }

    [Fact]
    public void GenericLookupsMatchAFieldByItsText()
    {
        WriteTable("tutorialdata", new[] { new { _tutorialNumber = 3 }, new { _tutorialNumber = 12 } });

        // Field 0 is _tutorialNumber, matched by its text when given a string or compared with an
        // int; index 2 is past the two rows.
        Assert.Same(TutorialDataManager.GetDataAtIndex(1), TutorialDataManager.GetDataWithValue(0, "12"));
        Assert.Null(TutorialDataManager.GetDataAtIndex(2));
        Assert.Equal(1, TutorialDataManager.GetIndexWithValue(0, 12));
        Assert.Equal(-1, TutorialDataManager.GetIndexWithValue(0, 4));
    }
}
