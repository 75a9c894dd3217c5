using System.Collections.Generic;

/// <summary>
/// The dungeons an achievement's "go to menu" leads to.
/// </summary>
public partial class GameRule
{
	/// <summary>
	/// The dungeon of a mission in the stage of the furthest dungeon reached (DungeonManager.lastDungeonId);
	/// for the boss stage, in the last stage of that dungeon's region. -1 before the clears came.
	/// </summary>
	public static int GetDungeonPossibleEnter(DungeonMissionType missionType, bool isBossStage)
	{
		int dungeonID = DungeonManager.instance.lastDungeonId;
		if (Global.IsInvalidValue(dungeonID))
			return -1;

		if (isBossStage)
		{
			List<DungeonData> dungeons = DungeonManager.instance.GetDungeonsInRegion(DungeonManager.instance.lastRegionId);
			if (dungeons.Count > 0)
				dungeonID = dungeons[dungeons.Count - 1].dgId;
		}
		return GetDungeonIDAsMissionNo(dungeonID, (byte)missionType);
	}

	public static bool PossibleEnterDungeon(int dungeonID)
	{
		DungeonData data = DungeonDataManager.GetData(dungeonID);
		return data != null && CanRegionEnter(data.regionId) && CanMissionDungeonEnter(dungeonID);
	}

	public int GetDailyDungeonIDAsPossibleAndFirst()
	{
		foreach (int dungeonID in DungeonManager.instance.GetFirstDungeonsAsRegionGroup(RegionType.DailyDungeon))
		{
			if (PossibleEnterDungeon(dungeonID))
				return dungeonID;
		}
		return -1;
	}
}
