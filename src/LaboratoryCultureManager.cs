/*
 * Holds the laboratory culture rows in a ScriptableObject that is loaded once from one asset
 * bundle, on first access to instance. The instance is cached for the rest of the session and is
 * never reloaded when the language changes. Lookups scan the rows in order, and GetType turns a
 * required item ID into a selection type. The cache methods write _data as JSON through ES2 under
 * a language-specific file name and can read it back over the bundle rows.
 */
using System;
using UnityEngine;

public class LaboratoryCultureManager : ScriptableObject
{
    #region Singleton
    private static LaboratoryCultureManager _instance;
    #endregion

    #region Field
    [SerializeField] private LaboratoryCulture[] _data = new LaboratoryCulture[] { };
    #endregion

    /// <summary>
    /// Returns the type of the first row whose needItemid equals itemId; when no row matches, it
    /// returns None.
    /// </summary>
    public static GeneCultureSelectType GetType(int itemId)
    {
        for(var i = 0; i < instance.data.Length; ++i)
        {
            if(instance.data[i].needItemid == itemId)
            {
                // The stored type number is cast straight to the enum, so a value with no named
                // member still comes back as that number.
                return (GeneCultureSelectType)instance.data[i].type;
            }
        }

        return GeneCultureSelectType.None;
    }

    #region Property
    public LaboratoryCulture[] data {
        get { return _data; }
    }

    public static LaboratoryCultureManager instance {
        get { return LoadInstance(); }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// A failed bundle load leaves _instance null, so the next access tries again.
    /// </summary>
    private static LaboratoryCultureManager LoadInstance()
    {
        if (_instance == null)
        {
            var bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", "laboratoryculture", false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<LaboratoryCultureManager>(bundlePath, "laboratoryculture", false);
        }
        return _instance;
    }

    public static LaboratoryCulture GetData(int id)
    {
        foreach (LaboratoryCulture data in instance.data)
        {
            // Matches on workIdx and returns the first row found, or null.
            if (data.workIdx == id)
            {
                return data;
            }
        }
        return null;
    }

    public static LaboratoryCulture GetDataAtIndex(int index)
    {
        // Negative indexes and indexes at or past Length both give null.
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }
        return null;
    }

    public static LaboratoryCulture GetDataWithValue(int fieldNo, object value)
    {
        foreach (LaboratoryCulture data in instance.data)
        {
            object dataValue = data.GetValueAtIndex(fieldNo);
            // Field values and the search value are compared by their text forms.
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
            // Null rows are stepped over instead of being compared.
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
        // The cached rows replace the bundle rows only when the cache file exists.
        _data = UtilFunc.JsonDeserialize<LaboratoryCulture[]>(jsonString);
    }

    public bool IsHaveDataCache()
    {
        var cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        // The current language is part of the file name, so each language has its own cache.
        var fileName = String.Format("LaboratoryCulture{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
    #endregion
}
