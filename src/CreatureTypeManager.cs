using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The job wheel table ("creaturetype"), read by row index.
/// </summary>
public class CreatureTypeManager : ScriptableObject
{
	static CreatureTypeManager _instance;

	[SerializeField]
	private CreatureTypeData[] _data = new CreatureTypeData[] { };

	public CreatureTypeData[] data { get { return _data; } }

	public static CreatureTypeManager instance { get { return LoadInstance(); } }

	/// <summary>
	/// Lazy load on first access; a failed load leaves _instance null and is retried on the next call.
	/// </summary>
	private static CreatureTypeManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "creaturetype", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<CreatureTypeManager>(assetBundlePath, "creaturetype", false);
		}
		return _instance;
	}

	public static CreatureTypeData GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static CreatureTypeData GetDataWithValue(int fieldNo, object value)
	{
		foreach (CreatureTypeData data in instance.data)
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
		_data = UtilFunc.JsonDeserialize<CreatureTypeData[]>(ES2.Load<string>(fileName));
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
		return string.Format("CreatureTypeData{0}", GameConfig.instance.language.ToString());
	}
}
