/*
 * Holds the laboratory cooltime table as a ScriptableObject that is loaded once from the datatable
 * asset bundle and exposed through the static instance property. GetExpForLevelUp treats the rows
 * as one per level, in array order. GetData finds a row by workIdx, and the other lookups go by
 * array index or by any field compared as text. The cache methods save the array as per-language
 * JSON and can load it back over the bundle data.
 */
using UnityEngine;

public class LaboratoryCooltimeManager : ScriptableObject
{
    public static int GetExpForLevelUp(int level)
    {
        // Levels map to array positions starting from 1: with 5 rows, level 1 reads data[0] and
        // level 5 reads data[4]. Level 0 or level 6 returns 0 without touching the array.
        if (level <= 0 || level > instance.data.Length)
            return 0;

        return instance.data[level - 1].exp;
    }

    /// <summary>
    /// Filled lazily by LoadInstance. A null load leaves it null, so the next access retries.
    /// </summary>
    static LaboratoryCooltimeManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LaboratoryCooltime[] _data = new LaboratoryCooltime[0];

    // PROPERTIES ===================================================
    public LaboratoryCooltime[] data { get { return _data; } }

    public static LaboratoryCooltimeManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LaboratoryCooltimeManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LaboratoryCooltimeManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "laboratorycooltime", false), "laboratorycooltime", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static LaboratoryCooltime GetData(int id)
    {
        foreach (LaboratoryCooltime data in instance.data)
        {
            // Returns the first row whose workIdx equals id, or null when none matches.
            if (data.workIdx == id)
                return data;
        }
        return null;
    }

    public static LaboratoryCooltime GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static LaboratoryCooltime GetDataWithValue(int fieldNo, object value)
    {
        foreach (LaboratoryCooltime data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Both sides go through ToString, so int 3 and the string "3" count as equal.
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
            LaboratoryCooltime data = instance.data[i];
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

            // Runs only when a cache file exists, and then replaces the whole array.
            _data = UtilFunc.JsonDeserialize<LaboratoryCooltime[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The language is appended so that caches for different languages do not overwrite each
        // other.
        string retVal = string.Format("LaboratoryCooltime{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
