/*
 * Holds the limited experience compose rows in a ScriptableObject that is loaded once from one
 * asset bundle, on first access to instance, and kept for the session. Rows link a creatureId to a
 * hero, and a creature can appear in more than one row. GetHeroIdsAtMonsterID gathers every hero
 * for a creature, while GetData returns only the first matching row. The cache methods round-trip
 * _data as JSON through ES2 under a file name that includes the current language.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LimitedExpComposeTableManager : ScriptableObject {
    #region Singleton
    private static LimitedExpComposeTableManager _instance;
    #endregion

    #region Field
    [SerializeField] private LimitedExpComposeTable[] _data = new LimitedExpComposeTable[] { };
    #endregion

    /// <summary>
    /// Scans the whole table and collects the hero of every row with this creatureId, in table
    /// order and with repeats kept; with no match the list is empty, not null.
    /// </summary>
    public static List<int> GetHeroIdsAtMonsterID(int creatureID)
    {
        var heroIds = new List<int>();

        foreach (LimitedExpComposeTable tData in instance.data)
        {
            if (tData.creatureId == creatureID)
            {
                heroIds.Add(tData.hero);
            }
        }

        return heroIds;
    }

     #region Property
    public LimitedExpComposeTable[] data {
        get { return _data; }
    }

    public static LimitedExpComposeTableManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// The bundle has no language variant; a null load result is retried on the next access.
    /// </summary>
    private static LimitedExpComposeTableManager LoadInstance() {
        if(_instance == null) {
            var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "limitedexpcomposetable", false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<LimitedExpComposeTableManager>(bundlePath, "limitedexpcomposetable", false);
        }
        return _instance;
    }

    public static LimitedExpComposeTable GetData(int id) {
        foreach (LimitedExpComposeTable data in instance.data) {
            // Only the first row for the creature is returned, even when several rows share the
            // creatureId.
            if (data.creatureId == id) {
                return data;
            }
        }
        return null;
    }

    public static LimitedExpComposeTable GetDataAtIndex(int index) {
        // Out-of-range indexes give null instead of an exception.
        if (index >= 0 && index < instance.data.Length) {
            return instance.data[index];
        }
        return null;
    }

    public static LimitedExpComposeTable GetDataWithValue(int fieldNo, object value) {
		foreach (LimitedExpComposeTable data in instance.data)
		{
			object dataValue = data.GetValueAtIndex(fieldNo);

			// Compares the text forms, so an int and a string with the same digits match.
			if (dataValue.ToString() == value.ToString())
			{
				return data;
			}
		}
		return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value) {
        for (int i = 0; i < instance.data.Length; i++) {
            // Null rows are skipped, and -1 comes back when no row matches.
            if (instance.data[i] == null) {
                continue;
            }

            object obj = instance.data[i].GetValueAtIndex(fieldNo);

            if (obj.ToString() == value.ToString()) {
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
        // Runs only when a cache file exists, and then replaces the whole table with the cached
        // rows.
        _data = UtilFunc.JsonDeserialize<LimitedExpComposeTable[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // The name includes the language, so each language has a separate cache file.
        var fileName = String.Format("LimitedExpComposeTable{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
