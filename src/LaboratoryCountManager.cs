/*
 * Holds the laboratory count table as a ScriptableObject that is loaded once from the datatable
 * asset bundle and reached through the static instance property. GetExpForLevelUp reads rows as
 * one per level, in array order. GetData matches workIdx, and the remaining lookups go by array
 * index or by any field compared as text. The cache methods store the array as per-language JSON
 * and can restore it over the bundle rows.
 */
using UnityEngine;

public class LaboratoryCountManager : ScriptableObject
{
    public static int GetExpForLevelUp(int level)
    {
        // Level n reads row n-1: with 4 rows, level 4 reads data[3]. Level 0, a negative level, or
        // level 5 returns 0 instead.
        if (level <= 0 || level > instance.data.Length)
            return 0;

        return instance.data[level - 1].exp;
    }

    /// <summary>
    /// Loaded on the first access to instance. It stays null after a failed load, so the next
    /// access tries the bundle again.
    /// </summary>
    static LaboratoryCountManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LaboratoryCount[] _data = new LaboratoryCount[0];

    // PROPERTIES ===================================================
    public LaboratoryCount[] data { get { return _data; } }

    public static LaboratoryCountManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LaboratoryCountManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LaboratoryCountManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "laboratorycount", false), "laboratorycount", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static LaboratoryCount GetData(int id)
    {
        foreach (LaboratoryCount data in instance.data)
        {
            // Returns the first row with a matching workIdx, or null when no row matches.
            if (data.workIdx == id)
                return data;
        }
        return null;
    }

    public static LaboratoryCount GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static LaboratoryCount GetDataWithValue(int fieldNo, object value)
    {
        foreach (LaboratoryCount data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Values are matched as text, so int 8 and "8" are treated as equal.
            if (dataVal.ToString() == value.ToString())
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// fieldNo: 어떤 항목으로, 
    /// value : 항목값으로 행을 검색해서 인덱스 리턴. 못찾았으면 -1
    /// </summary>
    public static int GetIndexWithValue(int fieldNo, object value)
    {
        for (int i = 0; i < instance.data.Length; ++i)
        {
            LaboratoryCount data = instance.data[i];
            if (data == null)
                continue;

            object dataVal = data.GetValueAtIndex(fieldNo);

            if (dataVal.ToString() == value.ToString())
            {
                return i;
            }
        }

        return -1;
    }

    // Cache-------------------------------------
    public void SaveDataCache()
    {
        string jsonStr = UtilFunc.JsonSerialize(_data);
        string fileName = GetCacheFileName();

        ES2.Save(jsonStr, fileName);
    }

    public void LoadDataCache()
    {
        string fileName = GetCacheFileName();

        if (ES2.Exists(fileName))
        {
            string jsonStr = ES2.Load<string>(fileName);

            // Runs only when the cache file exists, and then swaps in the cached array wholesale.
            _data = UtilFunc.JsonDeserialize<LaboratoryCount[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // Each language gets its own file name, so switching language does not read another
        // language's cache.
        string retVal = string.Format("LaboratoryCount{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
