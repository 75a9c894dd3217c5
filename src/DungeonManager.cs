using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lord's dungeons: the one being played (curDungeon, in curRegion), the clear records and
/// the dungeons tried but never cleared, the per-region clear counts, the furthest dungeon reached
/// (lastDungeonId), the dungeons newly opened (kept on the device until seen), and the shortcuts the
/// screens leave for the next entry (targetMaterialDungeonID, recentDungeonDetail). Found in the
/// scene, or created there on first use and kept across scene loads.
/// </summary>
public class DungeonManager : MonoBehaviour
{
	private static DungeonManager _instance;

	public static DungeonManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(DungeonManager)) as DungeonManager;
				if (_instance == null)
				{
					GameObject managerObject = new GameObject("DungeonManager");
					_instance = managerObject.AddComponent<DungeonManager>();
					DontDestroyOnLoad(managerObject);
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The device's list of dungeons opened and not yet seen.
	/// </summary>
	public const string NewDungeonSaveKey = "NewDungeonList";

	private readonly Dictionary<int, DungeonClear> _dungeonClears = new Dictionary<int, DungeonClear>();
	private readonly List<int> _dungeonClearFails = new List<int>();
	private readonly Dictionary<int, RegionClear> _regionClears = new Dictionary<int, RegionClear>();
	private List<int> _newDungeons;

	private int _curDungeonId = -1;
	private int _curRegionId = -1;

	/// <summary>
	/// A material dungeon the player jumped to from a shortcut; -1 for none.
	/// </summary>
	public int targetMaterialDungeonID = -1;

	/// <summary>
	/// The dungeon whose details the player had open, to come back to; -1 for none.
	/// </summary>
	public int recentDungeonDetail = -1;

	public int curDungeonId
	{
		get
		{
			return _curDungeonId;
		}
	}

	public DungeonData curDungeon
	{
		get
		{
			return DungeonDataManager.GetData(_curDungeonId);
		}
	}

	/// <summary>
	/// The region shown (that of the dungeon being played once one is chosen).
	/// </summary>
	public int curRegionId
	{
		get
		{
			return _curRegionId;
		}
		set
		{
			_curRegionId = value;
		}
	}

	public RegionData curRegion
	{
		get
		{
			return RegionDataManager.GetData(_curRegionId);
		}
	}

	/// <summary>
	/// The furthest dungeon reached on the lord's way through the story regions, and its region; -1
	/// before the clears came.
	/// </summary>
	public int lastDungeonId { get; private set; } = -1;
	public int lastRegionId { get; private set; } = -1;

	public void SetCurrentDungeon(int dungeonId)
	{
		_curDungeonId = dungeonId;
		DungeonData data = DungeonDataManager.GetData(dungeonId);
		if (data != null)
			_curRegionId = data.regionId;
	}

	#region Clears
	public int GetDungeonClearCount()
	{
		return _dungeonClears.Count;
	}

	public DungeonClear GetDungeonClear(int dungeonId)
	{
		DungeonClear clear;
		return _dungeonClears.TryGetValue(dungeonId, out clear) ? clear : null;
	}

	/// <summary>
	/// Whether the lord has cleared a dungeon; with isCheckInfinity the infinity dungeon's clears of
	/// the month count too.
	/// </summary>
	public bool isClearDungeon(int dungeonId, bool isCheckInfinity = true)
	{
		if (_dungeonClears.ContainsKey(dungeonId))
			return true;
		return isCheckInfinity && DungeonInfinityManager.instance.GetDungeonClear(dungeonId) != null;
	}

	/// <summary>
	/// A new clear record (the one of that dungeon, if it had one, takes the record's values); the
	/// dungeon is no longer one tried and not cleared.
	/// </summary>
	public DungeonClear AddDungeonClear(ClearStageInfo info)
	{
		DungeonClear clear = GetDungeonClear(DataFunc.ConvertHexU32(info.dg_code));
		if (clear != null)
		{
			clear.Update(info);
			return clear;
		}

		clear = new DungeonClear(info);
		_dungeonClears[clear.dungeonID] = clear;
		_dungeonClearFails.Remove(clear.dungeonID);
		return clear;
	}

	public DungeonClear UpdateDungeonClear(ClearStageInfo info)
	{
		return AddDungeonClear(info);
	}

	/// <summary>
	/// The server's count of a dungeon's clears in its period (daily_code: the dungeon). A count
	/// comes only for a cleared dungeon, and may come before the clear record of a first clear.
	/// </summary>
	public DungeonClear UpdateDungeonClear(DailyCountInfo info)
	{
		int dungeonId = DataFunc.ConvertHexU32(info.daily_code);
		DungeonClear clear = GetDungeonClear(dungeonId);
		if (clear == null)
		{
			clear = new DungeonClear(dungeonId);
			_dungeonClears[dungeonId] = clear;
			_dungeonClearFails.Remove(dungeonId);
		}
		clear.UpdateDungeonClearCount(info);
		return clear;
	}

	public void ClearDungeonClearFail()
	{
		_dungeonClearFails.Clear();
	}

	/// <summary>
	/// A dungeon tried and not cleared; a cleared one stays cleared.
	/// </summary>
	public void AddDungeonClearFail(ClearStageInfo info)
	{
		int dungeonId = DataFunc.ConvertHexU32(info.dg_code);
		if (!_dungeonClears.ContainsKey(dungeonId) && !_dungeonClearFails.Contains(dungeonId))
			_dungeonClearFails.Add(dungeonId);
	}

	/// <summary>
	/// The period of the counted clears ended: the dungeons and regions counted by that period
	/// count none again.
	/// </summary>
	public void ResetDaliyData(LimitCountPeriodType periodType)
	{
		foreach (DungeonClear clear in _dungeonClears.Values)
		{
			if (clear.limitCountPeriod == periodType)
				clear.ResetClearCount();
		}
		foreach (RegionClear regionClear in _regionClears.Values)
		{
			if (regionClear.limitCountPeriod == periodType)
			{
				regionClear.clearCount = 0;
				regionClear.rechargeClearCount = 0;
			}
		}
	}
	#endregion

	#region Regions
	public List<DungeonData> GetDungeonsInRegion(int regionId)
	{
		List<DungeonData> dungeons = new List<DungeonData>();
		foreach (DungeonData data in DungeonDataManager.instance.data)
		{
			if (data.regionId == regionId)
				dungeons.Add(data);
		}
		dungeons.Sort((a, b) => a.dgNo != b.dgNo ? a.dgNo.CompareTo(b.dgNo) : a.dgId.CompareTo(b.dgId));
		return dungeons;
	}

	/// <summary>
	/// The clear counts of a region, kept from the first time it is asked for; null for a region
	/// the table lacks.
	/// </summary>
	public RegionClear GetRegionClear(int regionId)
	{
		RegionClear regionClear;
		if (_regionClears.TryGetValue(regionId, out regionClear))
			return regionClear;

		RegionData regionData = RegionDataManager.GetData(regionId);
		if (regionData == null)
			return null;

		List<DungeonData> dungeons = GetDungeonsInRegion(regionId);
		regionClear = new RegionClear(regionData, dungeons.Count);
		regionClear.dungeonList = dungeons;
		UpdateProgress(regionClear);
		_regionClears[regionId] = regionClear;
		return regionClear;
	}

	/// <summary>
	/// Counts again how much of a region is cleared (after a first clear or a better grade).
	/// </summary>
	public void UpdateRegionClearData(int regionId)
	{
		RegionClear regionClear = GetRegionClear(regionId);
		if (regionClear == null)
			return;
		regionClear.dungeonList = GetDungeonsInRegion(regionId);
		UpdateProgress(regionClear);
	}

	private void UpdateProgress(RegionClear regionClear)
	{
		int cleared = 0;
		foreach (DungeonData data in regionClear.dungeonList)
		{
			if (_dungeonClears.ContainsKey(data.dgId))
				cleared++;
		}
		regionClear.progressRate = regionClear.dungeonList.Count == 0 ? 0f : (float)cleared / regionClear.dungeonList.Count;
	}

	/// <summary>
	/// The first dungeon of every region of a kind (the entry of its route, or its first dungeon).
	/// </summary>
	public List<int> GetFirstDungeonsAsRegionGroup(RegionType regionType)
	{
		List<int> firstDungeons = new List<int>();
		foreach (RegionData region in RegionDataManager.instance.data)
		{
			if ((RegionType)region.regionType != regionType)
				continue;

			List<RouteData> routes = RouteDataManager.GetRoutesInRegion(region.regionId);
			if (routes.Count > 0)
			{
				firstDungeons.Add(routes[0].dgId);
				continue;
			}

			List<DungeonData> dungeons = GetDungeonsInRegion(region.regionId);
			if (dungeons.Count > 0)
				firstDungeons.Add(dungeons[0].dgId);
		}
		return firstDungeons;
	}

	/// <summary>
	/// The last dungeon of a region the lord may play: the one after the furthest cleared on the
	/// region's route, the furthest cleared when the route ends there, the region's entry when none
	/// is cleared; -1 for a region without dungeons.
	/// </summary>
	public int GetLastPossibleDungeonInRegion(int regionId)
	{
		List<RouteData> routes = RouteDataManager.GetRoutesInRegion(regionId);
		if (routes.Count == 0)
		{
			List<DungeonData> dungeons = GetDungeonsInRegion(regionId);
			int last = dungeons.Count > 0 ? dungeons[0].dgId : -1;
			foreach (DungeonData data in dungeons)
			{
				if (_dungeonClears.ContainsKey(data.dgId))
					last = data.dgId;
			}
			return last;
		}

		int possible = routes[0].dgId;
		foreach (RouteData route in routes)
		{
			if (!_dungeonClears.ContainsKey(route.dgId))
				continue;
			DungeonData next = DungeonDataManager.GetData(route.nextdgId);
			possible = (next != null && next.regionId == regionId) ? route.nextdgId : route.dgId;
		}
		return possible;
	}

	/// <summary>
	/// Finds the furthest point of the lord's way after the clears came: the last dungeon he may
	/// play in the furthest story region he cleared a dungeon of (a dungeon tried and lost counts as
	/// reached). The region shown starts there.
	/// </summary>
	public void FindLastRegionAndDungeon()
	{
		int furthest = -1;
		foreach (int dungeonId in _dungeonClears.Keys)
		{
			if (IsStoryDungeon(dungeonId) && dungeonId > furthest)
				furthest = dungeonId;
		}
		foreach (int dungeonId in _dungeonClearFails)
		{
			if (IsStoryDungeon(dungeonId) && dungeonId > furthest)
				furthest = dungeonId;
		}

		DungeonData furthestData = DungeonDataManager.GetData(furthest);
		if (furthestData == null)
			return;

		lastRegionId = furthestData.regionId;
		lastDungeonId = _dungeonClears.ContainsKey(furthest) ? GetLastPossibleDungeonInRegion(lastRegionId) : furthest;
		if (Global.IsInvalidValue(_curRegionId))
			_curRegionId = lastRegionId;
	}

	private static bool IsStoryDungeon(int dungeonId)
	{
		DungeonData data = DungeonDataManager.GetData(dungeonId);
		if (data == null)
			return false;
		RegionData region = RegionDataManager.GetData(data.regionId);
		return region != null && ((RegionType)region.regionType == RegionType.Normal || (RegionType)region.regionType == RegionType.Tutorial);
	}

	/// <summary>
	/// Whether the region played is one of the event dungeons (the daily dungeon and the lost
	/// island, open while their event runs), where the damage potentials for event dungeons work.
	/// </summary>
	public bool IsPotentialBonusDamageRegion()
	{
		RegionData region = curRegion;
		if (region == null)
			return false;
		RegionType type = (RegionType)region.regionType;
		return type == RegionType.DailyDungeon || type == RegionType.LostIsland;
	}
	#endregion

	#region New dungeons
	private List<int> newDungeons
	{
		get
		{
			if (_newDungeons == null)
			{
				_newDungeons = ES2.Exists(NewDungeonSaveKey)
					? UtilFunc.JsonDeserialize<List<int>>(ES2.Load<string>(NewDungeonSaveKey))
					: new List<int>();
			}
			return _newDungeons;
		}
	}

	public void SaveNewDungeon(int dungeonId)
	{
		if (newDungeons.Contains(dungeonId))
			return;
		newDungeons.Add(dungeonId);
		ES2.Save(UtilFunc.JsonSerialize(newDungeons), NewDungeonSaveKey);
	}
	#endregion
}
