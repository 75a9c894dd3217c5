/*
 * Holds the costume table rows in a ScriptableObject that is loaded on first use from an asset
 * bundle for the current game language, falling back to the English bundle. Once loaded, the
 * instance subscribes OnUnload to language updates, so a language change drops it, unloads unused
 * assets and loads the table again. Lookups scan the rows in order and return the first match, or
 * null or -1 when nothing matches. The cache methods write _data as JSON through ES2 under a
 * per-language file name and can read it back over the bundle data.
 */
using System;
using UnityEngine;

public class CostumeDataManager : ScriptableObject {
    #region Singleton
    private static CostumeDataManager _instance;
    #endregion

    #region Field
    [SerializeField] private CostumeData[] _data = new CostumeData[] { };
    #endregion

    /// <summary>
    /// Instance method, so it searches the rows of the object it is called on, not necessarily the
    /// static instance.
    /// </summary>
    public CostumeData GetCoustmeDataAtShopItemID(int shopID)
    {
        foreach(var cData in data)
        {
            // The shop ID is written as uppercase hexadecimal before the comparison, so shopID 26
            // becomes "1A" and matches only a row whose costumeNumber prints as "1A".
            if(shopID.ToString("X").CompareTo(cData.costumeNumber.ToString()) == 0)
            {
                return cData;
            }
        }
        return null;
    }

    public CostumeData GetCostumeDataAtPrefabName(string prefabName)
    {
        foreach(var cData in data)
        {
            // Returns the first row whose costumePrefeb equals the given name, or null after the
            // whole table is scanned.
            if(cData.costumePrefeb.Equals(prefabName))
            {
                return cData;
            }
        }
        return null;
    }

    #region Property
    public CostumeData[] data {
        get { return _data; }
    }

    public static CostumeDataManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Loads at most once per cached instance: the current language first, then English if that
    /// bundle yields nothing, and it stays null if both fail.
    /// </summary>
    private static CostumeDataManager LoadInstance() {
        if(_instance == null) {
            _instance = CreateInstanceWithLanguage(GameConfig.instance.language);
            if(_instance == null) {
                _instance = CreateInstanceWithLanguage(VALRITOLanguage.English);
            }
            if(_instance != null) {
                // Subscribes only when a load succeeded, so OnUnload has a live instance to detach
                // when the language changes.
                EventGenerator.instance.OnUpdateLanguage += _instance.OnUnload;
            }
        }
        return _instance;
    }

    private static CostumeDataManager CreateInstanceWithLanguage(VALRITOLanguage language)
    {
        // English uses the bare name "costumedata"; any other language appends the enum member's
        // name to it.
        var resourceName = (language == VALRITOLanguage.English) ? "costumedata" : "costumedata" + language.ToString();
        var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", resourceName, false);
        return ResourceManager.LoadResourceFromAssetBundle<CostumeDataManager>(bundlePath, resourceName, false);
    }

    public static CostumeData GetData(int id) {
        foreach (var data in instance.data) {
            // Matches on creatureId, not on costumeNumber or the prefab name, and returns the
            // first hit.
            if (data.creatureId == id) {
                return data;
            }
        }
        return null;
    }

    public static CostumeData GetDataAtIndex(int index) {
        if (index >= 0 && index < instance.data.Length) {
            return instance.data[index];
        }
        return null;
    }

    public static CostumeData GetDataWithValue(int fieldNo, object value) {
        foreach (var data in instance.data) {
            var dataValue = data.GetValueAtIndex(fieldNo);
            // Compares the text forms, so an int 5 and a string "5" count as equal; the first
            // matching row wins.
            if(dataValue.ToString() == value.ToString()) {
                return data;
            }
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value) {
        var data = instance.data;
        for(int i = 0; i < data.Length; i++) {
            // Null rows are skipped here, and the result is the array position, -1 when no row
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
            // Detaches before clearing the field, so the reload below subscribes the new instance
            // exactly once.
            EventGenerator.instance.OnUpdateLanguage -= _instance.OnUnload;
            _instance = null;
            Resources.UnloadUnusedAssets();
        }
        // Reloads at once, so the table is ready again in the newly chosen language.
        LoadInstance();
    }
    #endregion

    #region 캐시 처리 부분
    /// <summary>
    /// Writes the whole current table as one JSON string under the cache name for the current
    /// language.
    /// </summary>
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
        // Replaces the rows loaded from the bundle; when no cache file exists, _data is left
        // unchanged.
        _data = UtilFunc.JsonDeserialize<CostumeData[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // The language is part of the name, so each language keeps its own cache file.
        var fileName = String.Format("CostumeData{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
