using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a mission of a map asks of the team that enters it: a hero it must hold (characterID, any
/// grade of it), the job all its heroes must have (Average for any), whether a lord attack skill
/// must be set. IsNotCompareMissionInfo when the mission asks nothing.
/// </summary>
public struct completedMissonInfo
{
	public bool IsNotCompareMissionInfo;
	public int characterID;
	public JobType jobType;
	public bool IsUsingLordSkill;
}

/// <summary>
/// Reads a map's sub data: the entry conditions of its missions, a JSON text asset
/// "LoadSubData/&lt;map prefab&gt;" in Resources holding one entry per mission type.
/// </summary>
public class LoadSubDataManager
{
	public const string ResourceFolder = "LoadSubData/";

	[Serializable]
	private class MissionCondition
	{
		public DungeonMissionType missionType = DungeonMissionType.None;
		public int characterID = -1;
		public JobType jobType = JobType.Average;
		public bool isUsingLordSkill;
	}

	[Serializable]
	private class SubData
	{
		public List<MissionCondition> missions = new List<MissionCondition>();
	}

	public void CheckIntoEnterDungeonClear(string mapPrefeb, DungeonMissionType missionType, out completedMissonInfo info)
	{
		info = new completedMissonInfo();
		info.IsNotCompareMissionInfo = true;
		info.characterID = -1;
		info.jobType = JobType.Average;

		TextAsset asset = string.IsNullOrEmpty(mapPrefeb) ? null : Resources.Load(ResourceFolder + mapPrefeb, typeof(TextAsset)) as TextAsset;
		if (asset == null)
			return;

		SubData data = JsonUtility.FromJson<SubData>(asset.text);
		MissionCondition condition = data == null || data.missions == null ? null : data.missions.Find(e => e.missionType == missionType);
		if (condition == null)
			return;

		info.characterID = condition.characterID;
		info.jobType = condition.jobType;
		info.IsUsingLordSkill = condition.isUsingLordSkill;
		info.IsNotCompareMissionInfo = Global.IsInvalidValue(condition.characterID) && condition.jobType == JobType.Average && !condition.isUsingLordSkill;
	}
}
