using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The expedition region table ("expeditionreward"), looked up by region id.
/// </summary>
public class ExpeditionRewardManager : ScriptableObject
{
	static ExpeditionRewardManager _instance;

	[SerializeField]
	private ExpeditionReward[] _data = new ExpeditionReward[] { };

	public ExpeditionReward[] data { get { return _data; } }

	public static ExpeditionRewardManager instance { get { return LoadInstance(); } }

	/// <summary>
	/// Lazy load on first access; a failed load leaves _instance null and is retried on the next call.
	/// </summary>
	private static ExpeditionRewardManager LoadInstance()
	{
		if (_instance == null)
		{
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "expeditionreward", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<ExpeditionRewardManager>(assetBundlePath, "expeditionreward", false);
		}
		return _instance;
	}

	public static ExpeditionReward GetData(int id)
	{
		foreach (ExpeditionReward data in instance.data)
		{
			if (data.regionId == id)
				return data;
		}
		return null;
	}

	public static ExpeditionReward GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
			return instance.data[index];
		return null;
	}

	/// <summary>
	/// Compares by ToString, so 3 and "3" match; the first match, or null.
	/// </summary>
	public static ExpeditionReward GetDataWithValue(int fieldNo, object value)
	{
		foreach (ExpeditionReward data in instance.data)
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
		_data = UtilFunc.JsonDeserialize<ExpeditionReward[]>(ES2.Load<string>(fileName));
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
		return string.Format("ExpeditionReward{0}", GameConfig.instance.language.ToString());
	}
}
