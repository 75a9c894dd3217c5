/*
 * Lazily loads one shared table of RandomRewardTable rows from an asset bundle and answers static
 * queries over it. GetPossibleItem and GetMonsterPossible share one filtering pattern: keep rows
 * of a fixed category whose weightTable equals the requested weight, and collect their distinct
 * rewardId values. The other lookups find a row by rewardId, position or field value. A
 * per-language JSON cache can replace the rows every query reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RandomRewardTableManager : ScriptableObject
{
	private static RandomRewardTableManager _instance;

	[SerializeField]
	private RandomRewardTable[] _data = new RandomRewardTable[0];

	/// <summary>
	/// Returns the distinct rewardId values of category 2 rows with this weightTable, in order of
	/// first appearance; no match gives an empty list.
	/// </summary>
	public static List<int> GetPossibleItem(int weight)
	{
		List<int> retList = new List<int>();

		for (int i = 0; i < instance.data.Length; i++)
		{
			RandomRewardTable data = instance.data[i];
			// Rows of any other category are ignored, so category 1 rows never appear here.
			if (data.category != 2)
			{
				continue;
			}
			if (data.weightTable != weight)
			{
				continue;
			}

			// A rewardId appearing on several rows is added only once.
			if (!retList.Contains(data.rewardId))
			{
				retList.Add(data.rewardId);
			}
		}


		return retList;
	}

	/// <summary>
	/// The same pattern as GetPossibleItem, but for category 1 rows; for example, two category 1
	/// rows with weight 3 and rewardId 10 give the list [10].
	/// </summary>
	public static List<int> GetMonsterPossible(int weight)
	{
		List<int> retList = new List<int>();
		for (int i = 0; i < instance.data.Length; i++)
		{
			RandomRewardTable data = instance.data[i];
			if (data.category != 1)
			{
				continue;
			}
			if (data.weightTable != weight)
			{
				continue;
			}
			if (!retList.Contains(data.rewardId))
			{
				retList.Add(data.rewardId);
			}
		}

		return retList;
	}

	public RandomRewardTable[] data
	{
		get
		{
			return _data;
		}
	}

	public static RandomRewardTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static RandomRewardTableManager LoadInstance()
	{
		// Loads on first access and caches the instance statically.
		if (_instance == null)
		{
			string filePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "randomrewardtable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<RandomRewardTableManager>(filePath, "randomrewardtable", false);
		}
		
		return _instance;
	}

	public static RandomRewardTable GetData(int id)
	{
		foreach (RandomRewardTable name in instance.data)
		{
			// Because rewardId can repeat across rows, this returns the first such row in table
			// order.
			if (name.rewardId == id)
			{
				return name;
			}
		}

		return null;
	}

	public static RandomRewardTable GetDataAtIndex(int index)
	{
		// Index must lie in 0 to Length-1, otherwise null.
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static RandomRewardTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (RandomRewardTable tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// Compares by ToString, so 4 and "4" count as equal.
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
			// Null rows are passed over, and -1 means none matched.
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
		// Replaces the bundle rows only when a cache file was found.
		_data = UtilFunc.JsonDeserialize<RandomRewardTable[]>(cache);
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
		// One cache file per language, e.g. RandomRewardTableEnglish.
		string filename = string.Format("{0}{1}", "RandomRewardTable".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
