using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The expedition level table ("expeditionleveltable"), looked up by level.
/// </summary>
public class ExpeditionLevelTableManager : ScriptableObject
{
	static ExpeditionLevelTableManager _instance;

	[SerializeField]
	private ExpeditionLevelTable[] _data = new ExpeditionLevelTable[] { };

	public ExpeditionLevelTable[] data { get { return _data; } }

	public static ExpeditionLevelTableManager instance { get { return LoadInstance(); } }

	/// <summary>
	/// Lazy load on first access; a failed load leaves _instance null and is retried on the next call.
	/// </summary>
	private static ExpeditionLevelTableManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "expeditionleveltable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<ExpeditionLevelTableManager>(assetBundlePath, "expeditionleveltable", false);
		}
		return _instance;
	}

	public static ExpeditionLevelTable GetData(int id)
	{
		foreach (ExpeditionLevelTable data in instance.data)
		{
			if (data.expeditionLevel == id)
				return data;
		}
		return null;
	}

	public static ExpeditionLevelTable GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static ExpeditionLevelTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (ExpeditionLevelTable data in instance.data)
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
		_data = UtilFunc.JsonDeserialize<ExpeditionLevelTable[]>(ES2.Load<string>(fileName));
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
		return string.Format("ExpeditionLevelTable{0}", GameConfig.instance.language.ToString());
	}
}
