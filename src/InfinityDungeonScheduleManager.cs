/*
 * Holds the infinity dungeon's monthly schedule rows. They are loaded once from the
 * infinitydungeonschedule data-table asset bundle and kept in a static field. SaveDataCache writes
 * the rows as JSON to an ES2 file whose name carries the current language, so each language keeps
 * its own cache. LoadDataCache replaces the rows only when that file exists; otherwise the rows
 * from the bundle, or from an earlier load, stay in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfinityDungeonScheduleManager : ScriptableObject
{
	static InfinityDungeonScheduleManager _instance;

	[SerializeField]
	private InfinityDungeonSchedule[] _data = new InfinityDungeonSchedule[] { };

	public InfinityDungeonSchedule[] data { get { return _data; } }

	public static InfinityDungeonScheduleManager instance { get { return LoadInstance(); } }

	private static InfinityDungeonScheduleManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "infinitydungeonschedule", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<InfinityDungeonScheduleManager>(assetBundlePath, "infinitydungeonschedule", false);
		}
		return _instance;
	}

	// Cache
	public void SaveDataCache()
	{
		ES2.Save(UtilFunc.JsonSerialize(_data), GetCacheFileName());
	}

	public void LoadDataCache()
	{
		string fileName = GetCacheFileName();
		if (ES2.Exists(fileName) == false)
			return;
		_data = UtilFunc.JsonDeserialize<InfinityDungeonSchedule[]>(ES2.Load<string>(fileName));
	}

	public bool IsHaveDataCache()
	{
		return ES2.Exists(GetCacheFileName());
	}

	private string GetCacheFileName()
	{
		return string.Format("InfinityDungeonSchedule{0}", GameConfig.instance.language.ToString());
	}
}
