using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The region table ("regiondata", names in the player's language), looked up by region id.
/// </summary>
public class RegionDataManager : ScriptableObject
{
	static RegionDataManager _instance;

	[SerializeField]
	private RegionData[] _data = new RegionData[] { };

	public RegionData[] data { get { return _data; } }

	public static RegionDataManager instance { get { return LoadInstance(); } }

	private static RegionDataManager LoadInstance()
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

	private static RegionDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
	{
		// The English table has no suffix; the others append the language's name.
		string resourceName = (language == VALRITOLanguage.English) ? "regiondata" : "regiondata" + language.ToString();
		string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
		return ResourceManager.LoadResourceFromAssetBundle<RegionDataManager>(bundlePath, resourceName, false);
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

	public static RegionData GetData(int id)
	{
		foreach (RegionData data in instance.data)
		{
			if (data.regionId == id)
				return data;
		}
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static RegionData GetDataWithValue(int fieldNo, object value)
	{
		foreach (RegionData data in instance.data)
		{
			object fieldObject = data.GetValueAtIndex(fieldNo);
			if (fieldObject != null && fieldObject.ToString() == value.ToString())
				return data;
		}
		return null;
	}
}
