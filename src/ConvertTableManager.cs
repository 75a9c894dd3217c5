/*
 * Lazily loads one shared table of ConvertTable rows from an asset bundle and serves static
 * lookups by id, by position and by field value. Every static lookup reads through instance, so
 * the first call loads the table. A per-language cache can replace the rows: SaveDataCache writes
 * them as JSON and LoadDataCache reads them back into the array the lookups scan.
 */
using UnityEngine;

public class ConvertTableManager : ScriptableObject
{
	private static ConvertTableManager _instance;

	[SerializeField]
	private ConvertTable[] _data = new ConvertTable[0];

	/// <summary>
	/// Maps a lock count of 0 to 3 onto the matching optionHoldCount field; for example 2 returns
	/// optionHoldCount2, while -1 or 4 fall to the default and return 0.
	/// </summary>
	public static int GetCostAsOptionLockCount(ConvertTable table, int lockCount)
	{
		switch (lockCount)
		{
		case 0: return table.optionHoldCount0;
		case 1: return table.optionHoldCount1;
		case 2: return table.optionHoldCount2;
		case 3: return table.optionHoldCount3;
		default: return 0;
		}
	}

	public ConvertTable[] data
	{
		get
		{
			return _data;
		}
	}

	public static ConvertTableManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static ConvertTableManager LoadInstance()
	{
		// Loads only while nothing is held, so if a load leaves _instance null the next access
		// tries again.
		if (_instance == null)
		{
			string filePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "converttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<ConvertTableManager>(filePath, "converttable", false);
		}
		
		return _instance;
	}

	public static ConvertTable GetData(int id)
	{
		// A linear scan in table order, so with duplicate convertId values the first row wins.
		foreach (ConvertTable name in instance.data)
		{
			if (name.convertId == id)
			{
				return name;
			}
		}

		return null;
	}

	public static ConvertTable GetDataAtIndex(int index)
	{
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static ConvertTable GetDataWithValue(int fieldNo, object value)
	{
		foreach (ConvertTable tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// Compares string forms, so an int 5 and the string "5" count as equal.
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
		// Replaces the whole array, so every later lookup sees the cached rows instead of the
		// bundle's.
		_data = UtilFunc.JsonDeserialize<ConvertTable[]>(cache);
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
		// Keyed by language, so each language keeps its own cache file; a language that prints as
		// English gives ConvertTableEnglish.
		string filename = string.Format("{0}{1}", "ConvertTable".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
