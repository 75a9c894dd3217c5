using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The infinity dungeon's state: the month of its schedule (yymm), the version of the stage list
/// the device holds (kept on the device with the month, so the server can answer that nothing
/// changed). The schedule and stage tables the server overwrites are kept as the tables' caches.
/// </summary>
public class DungeonInfinityManager : MonoBehaviour
{
	private static DungeonInfinityManager _instance;

	public static DungeonInfinityManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(DungeonInfinityManager)) as DungeonInfinityManager;
				if (_instance == null)
				{
					GameObject managerObject = new GameObject("DungeonInfinityManager");
					_instance = managerObject.AddComponent<DungeonInfinityManager>();
					DontDestroyOnLoad(managerObject);
				}
			}
			return _instance;
		}
	}

	public const string SaveKey = "InfinityDungeonInfo";

	[System.Serializable]
	private class SavedInfo
	{
		public int yymm = -1;
		public int version = -1;
	}

	private readonly Dictionary<int, DungeonClear> _clears = new Dictionary<int, DungeonClear>();
	private SavedInfo _saved;

	public DungeonInfinityLevelType currentInfinityLevelType = DungeonInfinityLevelType.Normal;

	/// <summary>
	/// The lord's rank in the level played (1 for the first); -1 for none.
	/// </summary>
	public int infinityMyRank = -1;

	public bool isShowNewSeason;

	/// <summary>
	/// False once a result came from a month already over: the next stage cannot be entered.
	/// </summary>
	public bool canEtnerNextDungeon = true;

	private SavedInfo saved
	{
		get
		{
			if (_saved == null)
				_saved = ES2.Exists(SaveKey) ? UtilFunc.JsonDeserialize<SavedInfo>(ES2.Load<string>(SaveKey)) : new SavedInfo();
			return _saved;
		}
	}

	/// <summary>
	/// The month of the schedule (2405 for May 2024); -1 before the server gave one.
	/// </summary>
	public int yymm
	{
		get { return saved.yymm; }
		set { saved.yymm = value; }
	}

	/// <summary>
	/// The version of the stage list held; -1 when the device holds none (entry is then blocked).
	/// </summary>
	public int infinityDungeonSystemListVersion
	{
		get { return saved.version; }
		set { saved.version = value; }
	}

	/// <summary>
	/// The dungeons the month's schedule plays (the normal dungeons mirrored in the infinity
	/// dungeon).
	/// </summary>
	public List<InfinityDungeonSchedule> sideDungeonDataes
	{
		get
		{
			int month = yymm % 100;
			List<InfinityDungeonSchedule> dungeons = new List<InfinityDungeonSchedule>();
			foreach (InfinityDungeonSchedule data in InfinityDungeonScheduleManager.instance.data)
			{
				if (data.stageMonth == month)
					dungeons.Add(data);
			}
			return dungeons;
		}
	}

	#region Clears
	public void AddDungeonClear(InfinityClear info)
	{
		int dungeonId = DataFunc.ConvertHexU32(info.dg_code);
		if (!_clears.ContainsKey(dungeonId))
			_clears.Add(dungeonId, new DungeonClear(dungeonId));
	}

	public DungeonClear GetDungeonClear(int dungeonId)
	{
		DungeonClear clear;
		return _clears.TryGetValue(dungeonId, out clear) ? clear : null;
	}

	public void ClearInfinityClearRecord()
	{
		_clears.Clear();
	}
	#endregion

	public void ClearGameFlag()
	{
		canEtnerNextDungeon = true;
	}

	public void SaveInfinityDungeonSchedule()
	{
		InfinityDungeonScheduleManager.instance.SaveDataCache();
		SaveInfo();
	}

	public void SaveInfinityDungeonData()
	{
		InfinityDungeonDataManager.instance.SaveDataCache();
		SaveInfo();
	}

	/// <summary>
	/// With no new list from the server, the device's must do: it checks out when it holds a
	/// version and both tables' caches, which are loaded then.
	/// </summary>
	public bool VerificationInfinityDungeon()
	{
		if (Global.IsInvalidValue(infinityDungeonSystemListVersion))
			return false;
		if (!InfinityDungeonDataManager.instance.IsHaveDataCache() || !InfinityDungeonScheduleManager.instance.IsHaveDataCache())
			return false;

		InfinityDungeonDataManager.instance.LoadDataCache();
		InfinityDungeonScheduleManager.instance.LoadDataCache();
		return true;
	}

	public void ClearLocalCache()
	{
		infinityDungeonSystemListVersion = -1;
		SaveInfo();
	}

	private void SaveInfo()
	{
		ES2.Save(UtilFunc.JsonSerialize(saved), SaveKey);
	}
}
