using UnityEngine;

/// <summary>
/// The achievement table: every step of every achievement, loaded lazily from the datatable bundle.
/// </summary>
public class AchieveDataManager : ScriptableObject
{
	static AchieveDataManager _instance;

	[SerializeField]
	private AchieveData[] _data = new AchieveData[0];

	public AchieveData[] data { get { return _data; } }

	public static AchieveDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "achievedata", false);
				_instance = ResourceManager.LoadResourceFromAssetBundle<AchieveDataManager>(bundlePath, "achievedata", false);
			}
			return _instance;
		}
	}

	public AchieveData GetDataByManagedAchievementId(int managedAchievementId)
	{
		foreach (AchieveData row in _data)
		{
			if (row != null && row.achieveNumber == managedAchievementId)
			{
				return row;
			}
		}
		return null;
	}

	public AchieveData GetNextData(AchieveData desc)
	{
		if (desc == null)
		{
			return null;
		}
		int subject = Achievement.GetSubjectId(desc.achieveNumber);
		foreach (AchieveData row in _data)
		{
			if (row != null && Achievement.GetSubjectId(row.achieveNumber) == subject && row.achieveOrder == desc.achieveOrder + 1)
			{
				return row;
			}
		}
		return null;
	}

	/// <summary>
	/// The reward of a step: its type (None when it has none or desc is null) and its two values
	/// (an amount, or an id and a count).
	/// </summary>
	public static void GetReward(AchieveData desc, out RewardType rewardType, out int value, out int value2)
	{
		rewardType = RewardType.None;
		value = 0;
		value2 = 0;
		if (desc == null || desc.rewardType < 0 || desc.rewardType > byte.MaxValue || System.Enum.IsDefined(typeof(RewardType), (byte)desc.rewardType) == false)
		{
			return;
		}
		rewardType = (RewardType)desc.rewardType;
		value = desc.rewardValue;
		value2 = desc.rewardValue2;
	}
}
