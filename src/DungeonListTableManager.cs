/*
 * Loads the dungeon list table from the datatable asset bundle when none is held and keeps it in a
 * static field. GetData finds a dungeon's row by id, and the two reward helpers read that row's
 * reward kind and, for a gene reward, the monster it gives.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonListTableManager : ScriptableObject
{
	static DungeonListTableManager _instance;

	[SerializeField]
	private DungeonListTable[] _data = new DungeonListTable[] { };

	public DungeonListTable[] data { get { return _data; } }

	public static DungeonListTableManager instance { get { return LoadInstance(); } }

	private static DungeonListTableManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "dungeonlisttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<DungeonListTableManager>(assetBundlePath, "dungeonlisttable", false);
		}
		return _instance;
	}

	/// <summary>
	/// Linear scan of the whole table; the first row with the id wins, and an unknown id gives
	/// null.
	/// </summary>
	public static DungeonListTable GetData(int id)
	{
		foreach (DungeonListTable data in instance.data)
		{
			if (data.dgId == id)
				return data;
		}
		return null;
	}

	/// <summary>
	/// A null row, as GetData gives for an unknown id, reads as RewardType.None, so
	/// GetRewardMonsterID also gives -1 for it.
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
}
