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
}
