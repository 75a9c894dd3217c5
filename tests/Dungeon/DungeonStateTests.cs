/*
 * Tests the dungeon progress managers against small data tables that each test writes before it
 * acts. The first test covers clear records and the furthest dungeon along a route. The second
 * checks that infinity-dungeon clears count as cleared and that the schedule survives a simulated
 * restart. The third reads challenge-mission conditions from a map's sub data JSON. Each test
 * drives the manager singletons the way server responses would, then asserts on their state.
 * Restart sets every static _instance field to null and resets the Unity player, so the next
 * instance call builds a fresh manager.
 */
using Xunit;

public class DungeonStateTests : GameTest
{
	void WriteWorld()
	{
		// Two regions hold two dungeons each, and the route table chains all four into one path:
		// 0x101010, 0x101020, 0x102010, 0x102020. -1 sits where there is no previous or next
		// dungeon.
		WriteTable("regiondata", new object[] { new { _regionId = 0x101, _regionType = 0, _useNo = 3 }, new { _regionId = 0x102, _regionType = 0 } });
		WriteTable("dungeondata", new object[]
		{
			new { _dgId = 0x101010, _regionId = 0x101, _dgNo = 1 }, new { _dgId = 0x101020, _regionId = 0x101, _dgNo = 2 },
			new { _dgId = 0x102010, _regionId = 0x102, _dgNo = 1 }, new { _dgId = 0x102020, _regionId = 0x102, _dgNo = 2 },
		});
		WriteTable("routedata", new object[]
		{
			new { _dgId = 0x101010, _regionId = 0x101, _predgId = -1, _nextdgId = 0x101020 },
			new { _dgId = 0x101020, _regionId = 0x101, _predgId = 0x101010, _nextdgId = 0x102010 },
			new { _dgId = 0x102010, _regionId = 0x102, _predgId = 0x101020, _nextdgId = 0x102020 },
			new { _dgId = 0x102020, _regionId = 0x102, _predgId = 0x102010, _nextdgId = -1 },
		});
	}

	[Fact]
	public void ClearListFindsTheFurthestDungeonAndCountsClearsPerPeriod()
	{
		WriteWorld();
		var dungeons = DungeonManager.instance;
		// As OnGetDungeonClear feeds it: clears, and a dungeon tried but lost.
		dungeons.AddDungeonClear(new ClearStageInfo(0x101010) { clear_cnt = 2, score = 90, score_type = 2 });
		dungeons.AddDungeonClear(new ClearStageInfo(0x101020) { clear_cnt = 1 });
		dungeons.AddDungeonClearFail(new ClearStageInfo(0x102010));
		dungeons.AddDungeonClearFail(new ClearStageInfo(0x101010));   // a cleared dungeon stays cleared
		dungeons.FindLastRegionAndDungeon();

		// The expected last dungeon is 0x102010, which was only tried and lost. It is not
		// 0x101020, the furthest clear, which is next to it on the route.
		Assert.Equal(0x102010, dungeons.lastDungeonId);
		Assert.Equal(0x102, dungeons.curRegionId);
		Assert.Equal(0x101020, dungeons.GetLastPossibleDungeonInRegion(0x101));   // the route leaves the region
		Assert.Equal(0x102010, dungeons.GetLastPossibleDungeonInRegion(0x102));
		Assert.True(dungeons.isClearDungeon(0x101010, false));
		Assert.False(dungeons.isClearDungeon(0x102010));

		// The result's own record takes the score; the daily count comes apart and resets.
		var clear = dungeons.UpdateDungeonClear(new ClearStageInfo(0x101010) { score = 95, score_type = 1 });
		dungeons.UpdateDungeonClear(new DailyCountInfo { daily_code = "101010", limit_type = LimitCountPeriodType.Daily, daily_count = 3, buy_count = 1 });
		// Score 95 and grade 1 replace the earlier 90 and 2. The count 3 comes from daily_count
		// and the recharge count 1 comes from buy_count of the separate DailyCountInfo, whose code
		// "101010" names the same dungeon.
		Assert.Equal(new[] { 95, 1, 3, 1 }, new[] { clear.dungeonScore, clear.scoreGrade, clear.clearCount, clear.rechargeClearCount });
		var region = dungeons.GetRegionClear(0x101);
		region.UpdateRegionClearCount(new DailyCountInfo { limit_type = LimitCountPeriodType.Daily, daily_count = 2 });
		dungeons.ResetDaliyData(LimitCountPeriodType.Daily);
		// After the daily reset the counts 3, 1 and the region's 2 all read 0, while region 0x101,
		// with both its dungeons cleared, still reports a progressRate of 1.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { clear.clearCount, clear.rechargeClearCount, region.clearCount });
		Assert.Equal(1f, region.progressRate);
	}

	[Fact]
	public void InfinityClearsCountAsClearedAndTheScheduleComesBackFromTheDevice()
	{
		WriteTable("infinitydungeonschedule", new object[] { new { _stageMonth = 5, _dgId = 0x600110 }, new { _stageMonth = 6, _dgId = 0x600120 } });
		WriteTable("infinitydungeondata", new object[] { new { _stageId = 1, _mapPrefeb = "a" } });
		var infinity = DungeonInfinityManager.instance;
		infinity.AddDungeonClear(new InfinityClear { yymm = 2405, dg_code = "600110" });
		Assert.True(DungeonManager.instance.isClearDungeon(0x600110));
		Assert.False(DungeonManager.instance.isClearDungeon(0x600110, false));

		// As OnInfinityDungeonList does: the month, the stages as the server changed them, the list version.
		infinity.yymm = 2405;
		// endTurn is changed before the save, and the table rows carry no endTurn. Reading 20 back
		// after Restart therefore shows that the stored schedule was loaded, not rebuilt from the
		// table.
		InfinityDungeonScheduleManager.instance.data[0].endTurn = 20;
		infinity.SaveInfinityDungeonSchedule();
		infinity.infinityDungeonSystemListVersion = 7;
		infinity.SaveInfinityDungeonData();
		Assert.Equal(new[] { 0x600110 }, infinity.sideDungeonDataes.ConvertAll(e => e.dgId));

		Restart();
		Assert.Equal(new[] { 2405, 7 }, new[] { DungeonInfinityManager.instance.yymm, DungeonInfinityManager.instance.infinityDungeonSystemListVersion });
		Assert.True(DungeonInfinityManager.instance.VerificationInfinityDungeon());
		Assert.Equal(20, InfinityDungeonScheduleManager.instance.data[0].endTurn);
		DungeonInfinityManager.instance.ClearLocalCache();
		Assert.False(DungeonInfinityManager.instance.VerificationInfinityDungeon());
	}

	[Fact]
	public void ChallengeMissionConditionsComeFromTheMapsSubData()
	{
		WriteData("Resources/LoadSubData/map_a.json", "{\"missions\":[{\"missionType\":1,\"characterID\":4660},{\"missionType\":2,\"jobType\":1}]}");
		var loader = new LoadSubDataManager();

		// Sub00 picks the first mission, which gives character 4660 with the job left at Average.
		// Sub01 picks the second, whose jobType 1 is expected as Rock. Main finds no entry and is
		// flagged as having nothing to compare.
		loader.CheckIntoEnterDungeonClear("map_a", DungeonMissionType.Sub00, out completedMissonInfo hero);
		loader.CheckIntoEnterDungeonClear("map_a", DungeonMissionType.Sub01, out completedMissonInfo job);
		loader.CheckIntoEnterDungeonClear("map_a", DungeonMissionType.Main, out completedMissonInfo none);

		Assert.Equal(new object[] { false, 4660, JobType.Average }, new object[] { hero.IsNotCompareMissionInfo, hero.characterID, hero.jobType });
		Assert.Equal(new object[] { false, JobType.Rock }, new object[] { job.IsNotCompareMissionInfo, job.jobType });
		Assert.True(none.IsNotCompareMissionInfo);
	}

	/// <summary>A new start of the program: the singletons go, the device's files stay.</summary>
	void Restart()
	{
		// Every type in the game's assembly that has a static field named _instance, public or
		// not, has it set to null. Open generic definitions are skipped because fields of such
		// types cannot be set through reflection, and readonly fields are left as they are.
		foreach (var t in typeof(GameConfig).Assembly.GetTypes())
		{
			var f = t.GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			if (f != null && !t.IsGenericTypeDefinition && !f.IsInitOnly) f.SetValue(null, null);
		}
		UnityEngine.Player.Reset();
	}
}
