/*
 * Keeps the VoicePatch rows in a ScriptableObject singleton that is read from the "voicepatch"
 * asset bundle the first time instance is used. The static helpers return a row by array position
 * or search one numbered field by string comparison. SaveDataCache and LoadDataCache move the same
 * row array through an ES2 entry keyed by language. A successful load swaps that cached JSON in
 * for the bundle data on the loaded instance.
 */
using UnityEngine;

public class VoicePatchManager : ScriptableObject
{
	static VoicePatchManager _instance;

	[SerializeField] VoicePatch[] _data = new VoicePatch[0];

	public VoicePatch[] data {
		get {
			return _data;
		}
	}

	public static VoicePatchManager instance
	{
		get
		{
			return LoadInstance();	
		}
	}
	static VoicePatchManager LoadInstance(){
		// The bundle is read only while _instance is null, so later calls skip the load.
		if(_instance == null){
			string assetBundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "voicepatch", false);
			_instance = ResourceManager.LoadResourceFromAssetBundle<VoicePatchManager>(assetBundlePath, "voicepatch", false);
		}
		return _instance;
	}

    public static VoicePatch GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static VoicePatch GetDataWithValue(int fieldNo, object value)
    {
        VoicePatch[] datas = instance.data;
        foreach (var data in datas)
        {
            object tempValue = data.GetValueAtIndex(fieldNo);
            if (tempValue.ToString() == value.ToString())
            {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        VoicePatch[] datas = instance.data;
        // Null rows are skipped, and -1 means no row's field text equals the value's text.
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
        // With no cache entry for the current language, the rows already loaded stay in place.
        if (!ES2.Exists(cacheFileName))
        {
            return;
        }

		string dataStr = ES2.Load<string>(cacheFileName);
		_data = UtilFunc.JsonDeserialize<VoicePatch[]>(dataStr);
    }

    public bool IsHaveDataCache()
    {
        string cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    string GetCacheFileName()
    {
        var cacheDir = string.Format("VoicePatch{0}", GameConfig.instance.language.ToString());
        return cacheDir;
    }
}
