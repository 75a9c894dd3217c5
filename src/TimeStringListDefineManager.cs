/*
 * Lazily loads one shared table of TimeStringListDefine rows and serves static lookups over it,
 * mainly by stringId. Unlike the other tables, it loads through Resources.Load from a fixed path
 * rather than from an asset bundle. HasData checks for a row matching both a stringId and a define
 * value. A per-language JSON cache can replace the rows that every lookup reads.
 */
using UnityEngine;

public class TimeStringListDefineManager : ScriptableObject
{
	private static TimeStringListDefineManager _instance;

	[SerializeField]
	private TimeStringListDefine[] _data = new TimeStringListDefine[0];
	
	/// <summary>
	/// True only if a single row matches both stringId and define; a row matching just one of them
	/// does not count.
	/// </summary>
	public static bool HasData(int id, byte define)
	{
		foreach (TimeStringListDefine data in instance.data)
		{
			if (data.stringId == id && data.define == define)
			{
				return true;
			}
		}

		return false;
	}

	public TimeStringListDefine[] data
	{
		get
		{
			return _data;
		}
	}

	public static TimeStringListDefineManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static TimeStringListDefineManager LoadInstance()
	{
		// Loads once and keeps the result; if the load gives null, the next access tries again.
		if (_instance == null)
		{
			string filePath = "DefineResources/DataTable/TimeStringListDefine";
			
			// The as cast returns null instead of throwing if the loaded asset is another type.
			_instance = Resources.Load(filePath, typeof(TimeStringListDefineManager)) as TimeStringListDefineManager;
		}
		
		return _instance;
	}

	public static TimeStringListDefine GetData(int id)
	{
		foreach (TimeStringListDefine name in instance.data)
		{
			// Matches stringId only, ignoring define, so with several defines for one id the first
			// row is returned.
			if (name.stringId == id)
			{
				return name;
			}
		}

		return null;
	}

	public static TimeStringListDefine GetDataAtIndex(int index)
	{
		// Out-of-range indexes give null.
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static TimeStringListDefine GetDataWithValue(int fieldNo, object value)
	{
		foreach (TimeStringListDefine tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// Compares string forms, so 9 and "9" are equal.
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
			// Skips null rows; -1 means no match.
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
		// Replaces every row, so HasData and GetData then answer from the cache.
		_data = UtilFunc.JsonDeserialize<TimeStringListDefine[]>(cache);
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
		// One cache file per language, e.g. TimeStringListDefineEnglish.
		string filename = string.Format("{0}{1}", "TimeStringListDefine".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
