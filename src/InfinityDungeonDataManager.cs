/*
 * Holds the infinity dungeon stage rows in a ScriptableObject that is loaded on first use from the
 * asset bundle for the current game language, with English as the fallback. After a load succeeds,
 * the instance subscribes OnUnload to language updates, and a language change clears it, unloads
 * unused assets and loads the table again. Stage lookups scan for a matching stageId and return
 * the first hit or null. The cache methods store _data as JSON through ES2 under a per-language
 * name and can reload it over the bundle rows.
 */
using System;
using UnityEngine;

public class InfinityDungeonDataManager : ScriptableObject {
    #region Singleton
    private static InfinityDungeonDataManager _instance;
    #endregion

    #region Field
    [SerializeField] private InfinityDungeonData[] _data = new InfinityDungeonData[] { };
    #endregion

    /// <summary>
    /// Instance form of the stageId lookup: it reads this object's rows, while GetData below always
    /// goes through the static instance.
    /// </summary>
    public InfinityDungeonData GetInfinityDungeonData(int stageId)
    {
        for(var i = 0; i < data.Length; i++)
        {
            // The first row with a matching stageId wins; null comes back after the whole table is
            // checked.
            if (data[i].stageId == stageId)
                return data[i];
        }
        return null;
    }

    #region Property
    public InfinityDungeonData[] data {
        get { return _data; }
    }

    public static InfinityDungeonDataManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Tries the current language, then English; if both fail, null is returned and the next call
    /// tries again.
    /// </summary>
    private static InfinityDungeonDataManager LoadInstance() {
        if(_instance == null) {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if(_instance == null) {
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            }
            if(_instance != null) {
                // The subscription ties this loaded instance to language changes until OnUnload
                // detaches it.
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
            }
        }
        return _instance;
    }

    private static InfinityDungeonDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // English loads the bare "infinitydungeondata"; any other language appends the enum
        // member's name.
        var resourceName = (language == VALRITOLanguage.English) ? "infinitydungeondata" : "infinitydungeondata" + language.ToString();
        var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<InfinityDungeonDataManager>(bundlePath, resourceName, false);
    }

    public static InfinityDungeonData GetData(int id) {
        foreach (var data in instance.data) {
            if (data.stageId == id) {
                return data;
            }
        }
        return null;
    }

    public static InfinityDungeonData GetDataAtIndex(int index) {
        // Both bounds are checked, so out-of-range indexes give null instead of throwing.
        if (index >= 0 && index < instance.data.Length) {
            return instance.data[index];
        }
        return null;
    }

    public static InfinityDungeonData GetDataWithValue(int fieldNo, object value) {
        foreach (var data in instance.data) {
            var dataValue = data.GetValueAtIndex(fieldNo);
            // Values are compared as strings, so a number 3 matches a field holding "3".
            if(dataValue.ToString() == value.ToString()) {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value) {
        var data = instance.data;
        for(int i = 0; i < data.Length; i++) {
            // Null rows are skipped; the return value is the array position, or -1 when nothing
            // matches.
            if(data[i] != null) {
                var obj = data[i].GetValueAtIndex(fieldNo);
                if(obj.ToString() == value.ToString()) {
                    return i;
                }
            }
        }
        return -1;
    }

    void OnUnload() {
        if(_instance != null) {
            // Unsubscribing before clearing the field keeps the handler from being attached twice
            // after the reload below.
            EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
            _instance = null;
            Resources.UnloadUnusedAssets();
        }
        // Reloads straight away, so later lookups see the table for the new language.
        LoadInstance();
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
        // Replaces the rows only if a cache file exists for the current language; otherwise
        // nothing changes.
        _data = UtilFunc.JsonDeserialize<InfinityDungeonData[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // The cache name carries the language, so switching language reads and writes a different
        // file.
        var fileName = String.Format("InfinityDungeonData{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
