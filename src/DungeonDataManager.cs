using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The dungeon table ("dungeondata", names in the player's language), looked up by dungeon id.
/// </summary>
public class DungeonDataManager : ScriptableObject
{
	static DungeonDataManager _instance;

	[SerializeField]
	private DungeonData[] _data = new DungeonData[] { };

	public DungeonData[] data { get { return _data; } }

	public static DungeonDataManager instance { get { return LoadInstance(); } }

	private static DungeonDataManager LoadInstance()
	{
		// Only the first access loads; a language change drops the instance and loads the table of
		// the new language (English when that language has none).
		if (_instance == null)
		{
			_instance = CreateInstanceWithLanguage(GameConfig.instance.language);
			if (_instance == null)
				_instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
			if (_instance != null)
				EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
		}
		return _instance;
	}

	private static DungeonDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
	{
		// The English table has no suffix; the others append the language's name.
		string resourceName = (language == VALRITOLanguage.English) ? "dungeondata" : "dungeondata" + language.ToString();
		string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
		return ResourceManager.LoadResourceFromAssetBundle<DungeonDataManager>(bundlePath, resourceName, false);
	}

	void OnUnload()
	{
		if (_instance != null)
		{
			EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
			_instance = null;
			Resources.UnloadUnusedAssets();
		}
		LoadInstance();
	}

	public static DungeonData GetData(int id)
	{
		foreach (DungeonData data in instance.data)
		{
			if (data.dgId == id)
				return data;
		}
		return null;
	}

	public static DungeonData GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static DungeonData GetDataWithValue(int fieldNo, object value)
	{
		foreach (DungeonData data in instance.data)
		{
			object fieldObject = data.GetValueAtIndex(fieldNo);
			if (fieldObject != null && fieldObject.ToString() == value.ToString())
				return data;
		}
		return null;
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
		_data = UtilFunc.JsonDeserialize<DungeonData[]>(ES2.Load<string>(fileName));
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
		return string.Format("DungeonData{0}", GameConfig.instance.language.ToString());
	}
}
