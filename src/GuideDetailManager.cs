/*
 * Lazily loads one shared table of GuideDetail rows from an asset bundle and offers lookups keyed
 * mainly on titleId. GetDataList gathers every row under one title, while GetData returns only the
 * first. The rows can be replaced from a per-language JSON cache written by SaveDataCache and read
 * by LoadDataCache, which changes what every lookup sees.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideDetailManager : ScriptableObject
{
	private static GuideDetailManager _instance;

	[SerializeField]
	private GuideDetail[] _data = new GuideDetail[0];

	/// <summary>
	/// Appends every row whose titleId equals elementId to the caller's list without clearing it
	/// first, so earlier contents stay. It reads this object's own data, so call it on instance.
	/// </summary>
	public void GetDataList(int elementId, List<GuideDetail> listItem)
	{
		// Scans the whole table, keeping matches in table order.
		for (int i = 0; i < data.Length; i++)
		{
			if (data[i].titleId == elementId)
			{
				listItem.Add(data[i]);
			}
		}

		return;
	}

	public GuideDetail[] data
	{
		get
		{
			return _data;
		}
	}

	public static GuideDetailManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static GuideDetailManager LoadInstance()
	{
		// Loads on first access and keeps the result in the static field for later calls.
		if (_instance == null)
		{
			string filePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guidedetail", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuideDetailManager>(filePath, "guidedetail", false);
		}
		
		return _instance;
	}

	public static GuideDetail GetData(int id)
	{
		foreach (GuideDetail name in instance.data)
		{
			// Matches titleId, the same key GetDataList uses; when several rows share a title,
			// only the first is returned.
			if (name.titleId == id)
			{
				return name;
			}
		}

		return null;
	}

	public static GuideDetail GetDataAtIndex(int index)
	{
		// Rejects negative and too-large indexes by returning null.
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static GuideDetail GetDataWithValue(int fieldNo, object value)
	{
		foreach (GuideDetail tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// Values are compared as strings, so 3 and "3" match.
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
			// Null rows are skipped; the result is the first matching position or -1.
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
		// Only replaces the rows when the cache file exists.
		_data = UtilFunc.JsonDeserialize<GuideDetail[]>(cache);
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
		// Appends the language to the name, e.g. GuideDetailEnglish, so caches never mix
		// languages.
		string filename = string.Format("{0}{1}", "GuideDetail".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
