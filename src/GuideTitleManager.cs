/*
 * Lazily loads one shared table of GuideTitle rows from an asset bundle and offers static lookups
 * by titleId, by position and by field value. Each lookup goes through instance and so triggers
 * the load on first use. SaveDataCache and LoadDataCache move the rows to and from a per-language
 * JSON cache.
 */
using UnityEngine;

public class GuideTitleManager : ScriptableObject
{
	private static GuideTitleManager _instance;

	[SerializeField]
	private GuideTitle[] _data = new GuideTitle[0];

	public GuideTitle[] data
	{
		get
		{
			return _data;
		}
	}

	public static GuideTitleManager instance
	{
		get
		{
			return LoadInstance();
		}
	}

	private static GuideTitleManager LoadInstance()
	{
		// The bundle is read only while no instance is held; later calls return the held one.
		if (_instance == null)
		{
			string filePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "guidetitle", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<GuideTitleManager>(filePath, "guidetitle", false);
		}
		
		return _instance;
	}

	public static GuideTitle GetData(int id)
	{
		// Returns the first row with this titleId, or null if none has it.
		foreach (GuideTitle name in instance.data)
		{
			if (name.titleId == id)
			{
				return name;
			}
		}

		return null;
	}

	public static GuideTitle GetDataAtIndex(int index)
	{
		// Bounds-checked, so an index equal to Length returns null.
		if (index >= 0 && index < instance.data.Length)
		{
			return instance.data[index];
		}

		return null;
	}

	public static GuideTitle GetDataWithValue(int fieldNo, object value)
	{
		foreach (GuideTitle tmp in instance.data)
		{
			var temp = tmp.GetValueAtIndex(fieldNo);
			// String comparison lets a boxed number match its text form, e.g. 12 and "12".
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
			// Null entries are skipped, and -1 signals no match.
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
		// After this, lookups read the cached rows rather than the bundle's.
		_data = UtilFunc.JsonDeserialize<GuideTitle[]>(cache);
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
		// Gives one file per language, e.g. GuideTitleEnglish.
		string filename = string.Format("{0}{1}", "GuideTitle".ToString(), GameConfig.instance.language.ToString());
		return filename;
	}
}
