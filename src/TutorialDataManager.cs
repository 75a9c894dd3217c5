/*
 * Holds an array of TutorialData rows in a ScriptableObject singleton that is loaded lazily from
 * an asset bundle. Every static lookup goes through instance, which loads the bundle on first use
 * and then reuses the stored object. Rows can be fetched by position or found by matching one
 * numbered field, with both sides compared as strings. The row array can be saved to an ES2 entry
 * whose name depends on the current language, and LoadDataCache later replaces the bundle's rows
 * with the cached ones.
 */
using UnityEngine;

public class TutorialDataManager : ScriptableObject
{
	static TutorialDataManager _instance;

	[SerializeField] TutorialData[] _data = new TutorialData[0];

	public TutorialData[] data {
		get {
			return _data;
		}
	}

	public static TutorialDataManager instance
	{
		get
		{
			return LoadInstance();	
		}
	}
	static TutorialDataManager LoadInstance(){
		// A failed load leaves _instance null, so the next access tries the bundle again.
		if(_instance == null){
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "tutorialdata", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<TutorialDataManager>(assetBundlePath, "tutorialdata", false);
		}
		return _instance;
	}

    public static TutorialData GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static TutorialData GetDataWithValue(int fieldNo, object value)
    {
        TutorialData[] datas = instance.data;
        foreach (var data in datas)
        {
            object tempValue = data.GetValueAtIndex(fieldNo);
            // Both sides are compared through ToString, so an int field of 5 matches a value of 5
            // or "5".
            if (tempValue.ToString() == value.ToString())
            {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        TutorialData[] datas = instance.data;
        for (int idx = 0; idx < datas.Length; idx++)
        {
            if (datas[idx] == null)
            {
                continue;
            }

            object tempValue = datas[idx].GetValueAtIndex(fieldNo);
            if (tempValue.ToString() == value.ToString())
            {
                return idx;
            }
        }
        return -1;
    }

    public void SaveDataCache()
    {
		string data = UtilFunc.JsonSerialize(_data);
        string cacheFileName = GetCacheFileName();
        ES2.Save<string>(data, cacheFileName);
    }

    public void LoadDataCache()
    {
        string cacheFileName = GetCacheFileName();
        if (!ES2.Exists(cacheFileName))
        {
            return;
        }

		string dataStr = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<TutorialData[]>(dataStr);
    }

    public bool IsHaveDataCache()
    {
        string cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    /// <summary>
    /// The name is "TutorialData" followed by the language value's text, so each language gets its
    /// own cache entry.
    /// </summary>
    string GetCacheFileName()
    {
        var cacheDir = string.Format("TutorialData{0}", GameConfig.instance.language.ToString());
        return cacheDir;
    }
}
