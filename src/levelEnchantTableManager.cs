/*
 * Serves levelEnchantTable rows from a ScriptableObject that is loaded once from the
 * "levelenchanttable" asset bundle and kept in a static field. Lookups either take an index that
 * is checked against the array length or scan the rows for a field whose text equals the requested
 * value. The same array can be serialized to JSON and stored with ES2 under a language-specific
 * name. It can then be read back later, and that replaces _data on the singleton.
 */
using UnityEngine;

public class levelEnchantTableManager : ScriptableObject
{
	static levelEnchantTableManager _instance;

	[SerializeField] levelEnchantTable[] _data = new levelEnchantTable[0];

	public levelEnchantTable[] data {
		get {
			return _data;
		}
	}

	public static levelEnchantTableManager instance
	{
		get
		{
			return LoadInstance();	
		}
	}
	static levelEnchantTableManager LoadInstance(){
		// If the asset bundle load returns null, each later access to instance repeats the load.
		if(_instance == null){
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "levelenchanttable", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<levelEnchantTableManager>(assetBundlePath, "levelenchanttable", false);
		}
		return _instance;
	}

    public static levelEnchantTable GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static levelEnchantTable GetDataWithValue(int fieldNo, object value)
    {
        levelEnchantTable[] datas = instance.data;
        foreach (var data in datas)
        {
            object tempValue = data.GetValueAtIndex(fieldNo);
            // Matching uses ToString on both sides, so looking up field 0 with 3 finds the first
            // row whose level is 3.
            if (tempValue.ToString() == value.ToString())
            {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        levelEnchantTable[] datas = instance.data;
        for (int idx = 0; idx < datas.Length; idx++)
        {
            // Null rows are skipped here, so returned indices still match positions in data.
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
        // Without a saved entry for the current language, the bundle's rows stay in place.
        if (!ES2.Exists(cacheFileName))
        {
            return;
        }

		string dataStr = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<levelEnchantTable[]>(dataStr);
    }

    public bool IsHaveDataCache()
    {
        string cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    string GetCacheFileName()
    {
        // The cache name is "levelEnchantTable" plus the language value's text, so changing the
        // language reads a different entry.
        var cacheDir = string.Format("levelEnchantTable{0}", GameConfig.instance.language.ToString());
        return cacheDir;
    }
}
