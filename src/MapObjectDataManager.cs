/*
 * Holds the map object rows in a ScriptableObject that is loaded on first use from the asset
 * bundle for the current game language, with English as the fallback. A successful load subscribes
 * OnUnload to language updates, and a language change clears the instance, unloads unused assets
 * and reloads it. GetRandomMapObjectData takes the rows of one group, picks one of them by a
 * caller-supplied roll over their cumulative summonRate values, shifts its objectId by an offset
 * and looks that ID up again across the whole table. The cache methods store _data as JSON through
 * ES2 under a per-language name.
 */
using System;
using UnityEngine;

public class MapObjectDataManager : ScriptableObject {
    #region Singleton
    private static MapObjectDataManager _instance;
    #endregion

    #region Field
    [SerializeField] private MapObjectData[] _data = new MapObjectData[] { };
    #endregion

    /// <summary>
    /// Returns null when the group has no rows, or when the shifted objectId matches no row
    /// anywhere in the table.
    /// </summary>
    public MapObjectData GetRandomMapObjectData(int objectGroup, int objectIdOffset, float probability)
    {
        var datas = Array.FindAll(data, (e => e.objectGroup == objectGroup));

        if (datas.Length == 0)
            return null;

        var prevProbability = 0f;
        var nextProbability = 0f;

        // Default pick: when the roll falls in none of the intervals, for example a roll of 0 or
        // one above the sum of all rates, the group's first row is used.
        var matchedData = datas[0];

        for(var i = 0; i < datas.Length; i++)
        {
            nextProbability = prevProbability + datas[i].summonRate;

            // Each row covers the range (prev, next], with the lower bound excluded. With rates
            // 30, 50 and 20, a roll of 45 misses (0,30] and lands in (30,80], so the second row is
            // picked; a roll of exactly 30 picks the first row.
            if(probability > prevProbability && probability <= nextProbability)
            {
                matchedData = datas[i];
                break;
            }

            prevProbability = nextProbability;
        }

        // The offset is added to the picked row's ID. For example, objectId 1000 with offset 3
        // searches the whole table for ID 1003, which does not have to be in the same group.
        var matchedMapObjectId = matchedData.objectId + objectIdOffset;

        return Array.Find(data, (e => e.objectId == matchedMapObjectId));
    }

    #region Property
    public MapObjectData[] data {
        get { return _data; }
    }

    public static MapObjectDataManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Tries the current language, then English; if both fail, null is returned and the next access
    /// tries again.
    /// </summary>
    private static MapObjectDataManager LoadInstance() {
        if(_instance == null) {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if(_instance == null) {
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            }
            if(_instance != null) {
                // Subscribes only after a successful load, so OnUnload always has an instance to
                // detach.
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
            }
        }
        return _instance;
    }

    private static MapObjectDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // English uses the bare "mapobjectdata"; any other language adds the enum member's name.
        var resourceName = (language == VALRITOLanguage.English) ? "mapobjectdata" : "mapobjectdata" + language.ToString();
        var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<MapObjectDataManager>(bundlePath, resourceName, false);
    }

    public static MapObjectData GetData(int id) {
        foreach (var data in instance.data) {
            // Matches objectId and returns the first hit, or null.
            if (data.objectId == id) {
                return data;
            }
        }
        return null;
    }

    public static MapObjectData GetDataAtIndex(int index) {
        if (index >= 0 && index < instance.data.Length) {
            return instance.data[index];
        }
        return null;
    }

    public static MapObjectData GetDataWithValue(int fieldNo, object value) {
        foreach (var data in instance.data) {
            var dataValue = data.GetValueAtIndex(fieldNo);
            // Compares text forms, so values of different types match when they print the same.
            if(dataValue.ToString() == value.ToString()) {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value) {
        var data = instance.data;
        for(int i = 0; i < data.Length; i++) {
            // Null rows are skipped; the result is the array index, or -1.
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
            // Detaches before clearing the field, so the reload below subscribes only the new
            // instance.
            EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
            _instance = null;
            Resources.UnloadUnusedAssets();
        }
        // Reloads immediately in the newly chosen language.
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
        // The cached rows replace the bundle rows only when a cache file exists for the current
        // language.
        _data = UtilFunc.JsonDeserialize<MapObjectData[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // Each language gets its own cache file name.
        var fileName = String.Format("MapObjectData{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
