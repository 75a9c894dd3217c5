/*
 * Lazily loads one shared table of EquipReward rows from an asset bundle and answers static
 * queries over it. GetEquipPossible collects the distinct equipment codes for one weight number.
 * The other lookups find a row by position or by a field's value. A per-language JSON cache,
 * written by SaveDataCache and read by LoadDataCache, can replace the rows that every query reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EquipRewardManager : ScriptableObject
{
	private static EquipRewardManager _instance;

	[SerializeField]
	private EquipReward[] _data = new EquipReward[0];
	
	public static List<int> GetEquipPossible(int weight)
	{
		List<int> retList = new List<int>();
		
		for (int i = 0; i < instance.data.Length; i++)
		{
			EquipReward data = instance.data[i];
			// Only rows whose weightNo equals the requested weight contribute.
			if (data.weightNo != weight)
			{
				continue;
			}
			// Skips codes already collected, so the list holds each equipCode once, in order of
			// first appearance; no match gives an empty list, not null.
			if (retList.Contains(data.equipCode))
			{
				continue;
			}
			
			retList.Add(data.equipCode);
		}
		
		return retList;
	}

	public EquipReward[] data
	{
		get
		{
			return _data;
		}
	}

	public static EquipRewardManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static EquipRewardManager LoadInstance()
	{
		// The asset is fetched once and then reused until _instance becomes null again.
		if (_instance == null)
		{
			string filePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "equipreward", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<EquipRewardManager>(filePath, "equipreward", false);
		}
		
		return _instance;
	}

	public static EquipReward GetDataAtIndex(int index)
	{
		// Out-of-range indexes, including negatives, return null rather than throwing.
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static EquipReward GetDataWithValue(int fieldNo, object value)
	{
		foreach (EquipReward tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// Matching uses string forms, so 7 and "7" are equal.
			if (temp.ToString() == value.ToString())
			{
				return tmp;
			}
		}

		return null;
	}

	public static int GetIndexWithValue(int fieldNo, object value)
	{
		var temp1 = instance.data;
		for (int i = 0; i < temp1.Length; i++)
		{
			// Null rows are stepped over, and -1 means no row matched.
			if (temp1[i] == null)
			{
				continue;
			}

			var temp2 = temp1[i].GetValueAtIndex(fieldNo);
			if (temp2.ToString() == value.ToString())
			{
				return i;
			}
		}

		return -1;
	}
	///	Cache Data 파일로 저장
	public void SaveDataCache()
	{
		string cache = UtilFunc.JsonSerialize(_data);
		string filename = GetCacheFileName();

		ES2.Save(cache, filename);
	}
	///	Cache Data 파일 로딩
	public void LoadDataCache()
	{
		string filename = GetCacheFileName();
		if (!ES2.Exists(filename))
		{
			return;
		}

		string cache = ES2.Load<string>(filename);
		// Overwrites the rows loaded from the bundle; a missing cache file leaves them untouched.
		_data = UtilFunc.JsonDeserialize<EquipReward[]>(cache);
	}
	///	Cache Data 파일 체크
	public bool IsHaveDataCache()
	{
		string filename = GetCacheFileName();
		return ES2.Exists(filename);
	}
	///	Cache Data 파일명
	private string GetCacheFileName()
	{
		// One file per language, e.g. EquipRewardEnglish for a language printing as English.
		string filename = string.Format("{0}{1}", "EquipReward".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
