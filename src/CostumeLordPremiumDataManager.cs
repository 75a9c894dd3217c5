/*
 * Holds the lord premium costume rows in a ScriptableObject that is loaded once, on first access
 * to instance, from a single asset bundle that does not depend on language. Nothing clears the
 * cached instance, so it stays for the rest of the session. Lookups scan the rows in order and
 * return the first match, or null or -1. The cache methods round-trip _data as JSON through ES2
 * under a file name that does include the current language, so the cache can differ per language
 * even though the bundle does not.
 */
using System;
using UnityEngine;

public class CostumeLordPremiumDataManager : ScriptableObject {
    #region Singleton
    private static CostumeLordPremiumDataManager _instance;
    #endregion

    #region Field
    [SerializeField] private CostumeLordPremiumData[] _data = new CostumeLordPremiumData[] { };
    #endregion

    #region Property
    public CostumeLordPremiumData[] data {
        get { return _data; }
    }

    public static CostumeLordPremiumDataManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// If the bundle load returns null, _instance stays null and the next access tries again.
    /// </summary>
    private static CostumeLordPremiumDataManager LoadInstance()
    {
        if (_instance == null)
        {
            var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "costumelordpremiumdata", false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<CostumeLordPremiumDataManager>(bundlePath, "costumelordpremiumdata", false);
        }
        return _instance;
    }

    public static CostumeLordPremiumData GetDataAtId(int costumeID)
    {
        foreach (var cData in instance.data)
        {
            // Matches costumeNumber against the ID as a number, and the first matching row is
            // returned.
            if (cData.costumeNumber == costumeID)
            {
                return cData;
            }
        }
        return null;
    }

    public static CostumeLordPremiumData GetDataAtIndex(int index)
    {
        // Any index outside 0 to Length-1, negative ones included, gives null instead of an
        // exception.
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }
        return null;
    }

    public static CostumeLordPremiumData GetDataWithValue(int fieldNo, object value)
    {
		foreach (CostumeLordPremiumData data in instance.data)
		{
			object dataValue = data.GetValueAtIndex(fieldNo);

			// Equality is by text form, so values of different types match when they print the
			// same.
			if (dataValue.ToString() == value.ToString())
			{
				return data;
			}
		}
		return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        for (int i = 0; i < instance.data.Length; i++)
        {
            // Null rows are skipped, so the search goes on past gaps in the table.
            if (instance.data[i] == null)
            {
                continue;
            }

            object obj = instance.data[i].GetValueAtIndex(fieldNo);

            if (obj.ToString() == value.ToString())
            {
                return i;
            }
        }
        return -1;
    }
    #endregion

    #region 캐시 처리 부분
    public void SaveDataCache()
    {
        var jsonData = UtilFunc.JsonSerialize(_data);
        var cacheFileName = GetCacheFileName();
        ES2.Save(jsonData, cacheFileName);
    }

    public void LoadDataCache()
    {
        var cacheFileName = GetCacheFileName();

        if (!ES2.Exists(cacheFileName))
            return;

        var jsonString = ES2.Load<string>(cacheFileName);
        // Overwrites the bundle rows only when a cache file for the current language exists.
        _data = UtilFunc.JsonDeserialize<CostumeLordPremiumData[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        var fileName = String.Format("CostumeLordPremiumData{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
