using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The dungeon list table ("dungeonlisttable"), looked up by dungeon id.
/// </summary>
public class DungeonListTableManager : ScriptableObject
{
	static DungeonListTableManager _instance;

	[SerializeField]
	private DungeonListTable[] _data = new DungeonListTable[] { };

	public DungeonListTable[] data { get { return _data; } }

	public static DungeonListTableManager instance { get { return LoadInstance(); } }

	/// <summary>
	/// Lazy load on first access; a failed load leaves _instance null and is retried on the next call.
	/// </summary>
	private static DungeonListTableManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "dungeonlisttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<DungeonListTableManager>(assetBundlePath, "dungeonlisttable", false);
		}
		return _instance;
	}

	public static DungeonListTable GetData(int id)
	{
		foreach (DungeonListTable data in instance.data)
		{
			if (data.dgId == id)
				return data;
		}
		return null;
	}

	public static DungeonListTable GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static DungeonListTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (DungeonListTable data in instance.data)
		{
			object fieldObject = data.GetValueAtIndex(fieldNo);
			if (fieldObject != null && fieldObject.ToString() == value.ToString())
				return data;
		}
		return null;
	}

	/// <summary>
	/// The reward a dungeon is known for; None for a dungeon the table does not list.
	/// </summary>
	public RewardType GetRewardType(DungeonListTable table)
	{
		if (table == null)
			return RewardType.None;
		return (RewardType)table.rewardType;
	}

	/// <summary>
	/// The monster whose genes the dungeon gives; -1 when its reward is no gene.
	/// </summary>
	public int GetRewardMonsterID(DungeonListTable table)
	{
		if (GetRewardType(table) != RewardType.Gene)
			return -1;
		return table.rewardId;
	}

	// Cache
	public void SaveDataCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_data), GetCacheFileName());
	}

	/// <summary>
	/// A missing cache file leaves the rows as loaded from the table.
	/// </summary>
	public void LoadDataCache()
	{
		string fileName = GetCacheFileName();
		if (ES2.Exists(fileName) == false)
			return;
		_data = UtilFunc.JsonDeserialize<DungeonListTable[]>(ES2.Load<string>(fileName));
	}

	public bool IsHaveDataCache()
	{
		return ES2.Exists(GetCacheFileName());
	}

	/// <summary>
	/// One cache file per language.
	/// </summary>
	private string GetCacheFileName()
	{
		return string.Format("DungeonListTable{0}", GameConfig.instance.language.ToString());
	}
}
