/*
 * Holds the laboratory time table as a ScriptableObject that is loaded once from the datatable
 * asset bundle and reached through the static instance property. GetExpForLevelUp reads one row
 * per level, in array order. GetData matches workIdx, and the other lookups go by array index or
 * by any field compared as text. The cache methods write the array as per-language JSON and can
 * read it back over the bundle data.
 */
using UnityEngine;

public class LaboratoryTimeManager : ScriptableObject
{
    public static int GetExpForLevelUp(int level)
    {
        // Levels count from 1: with 3 rows, level 2 reads data[1]. Level 0 or anything above 3
        // returns 0 and does not index the array.
        if (level <= 0 || level > instance.data.Length)
            return 0;

        return instance.data[level - 1].exp;
    }

    /// <summary>
    /// Set by the first LoadInstance call that gets a non-null result. Until then, each access to
    /// instance retries the load.
    /// </summary>
    static LaboratoryTimeManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LaboratoryTime[] _data = new LaboratoryTime[0];

    // PROPERTIES ===================================================
    public LaboratoryTime[] data { get { return _data; } }

    public static LaboratoryTimeManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LaboratoryTimeManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LaboratoryTimeManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "laboratorytime", false), "laboratorytime", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static LaboratoryTime GetData(int id)
    {
        foreach (LaboratoryTime data in instance.data)
        {
            // Returns the first row with this workIdx, or null when there is none.
            if (data.workIdx == id)
                return data;
        }
        return null;
    }

    public static LaboratoryTime GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static LaboratoryTime GetDataWithValue(int fieldNo, object value)
    {
        foreach (LaboratoryTime data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Compares ToString text, so a numeric field matches a value given either as a number
            // or as a string.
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
            LaboratoryTime data = instance.data[i];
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

            // Skipped when no cache file exists, which leaves the bundle rows in use.
            _data = UtilFunc.JsonDeserialize<LaboratoryTime[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The language suffix keeps one cache file per language.
        string retVal = string.Format("LaboratoryTime{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
