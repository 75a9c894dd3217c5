/*
 * Holds the stage rematching table as a ScriptableObject that is loaded once from the datatable
 * asset bundle and reached through the static instance property. GetRematchingProductId maps how
 * many rematches have happened to a shop product id, and reuses the last row once the count runs
 * past the table. GetData finds a row by shopId, and the other lookups go by array index or by a
 * field compared as text. The cache methods save or restore the array as per-language JSON.
 */
using UnityEngine;

public class StagerematchingDataManager : ScriptableObject
{
    /// <summary>
    /// Set on the first successful load through instance. A null result leaves it null so that the
    /// next access retries.
    /// </summary>
    static StagerematchingDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private StagerematchingData[] _data = new StagerematchingData[0];

    // PROPERTIES ===================================================
    public StagerematchingData[] data { get { return _data; } }

    public static StagerematchingDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static StagerematchingDataManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<StagerematchingDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "stagerematchingdata", false), "stagerematchingdata", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static StagerematchingData GetData(int id)
    {
        foreach (StagerematchingData data in instance.data)
        {
            // Returns the first row whose shopId equals id, or null when none does.
            if (data.shopId == id)
                return data;
        }
        return null;
    }

    public static StagerematchingData GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static StagerematchingData GetDataWithValue(int fieldNo, object value)
    {
        foreach (StagerematchingData data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Text comparison via ToString, so a number and its string form match.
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
            StagerematchingData data = instance.data[i];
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

    public int GetRematchingProductId(int rematchingCount)
    {
        // The maximum is taken over every row, with no grouping by type. It stays 0 for an empty
        // table.
        int maxValue = 0;
        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i].stagerematchingNo > maxValue)
                maxValue = data[i].stagerematchingNo;
        }
        // With rows numbered 1 to 3, a count of 7 is capped at 3 and returns that row's shopId,
        // while a count of 2 is kept and returns row 2's. A count that matches no row, such as 0
        // when no row has 0, yields -1.
        if (rematchingCount > maxValue)
            rematchingCount = maxValue;

        for (int i = 0; i < data.Length; ++i)
        {
            // If two rows share a number, the one earlier in the array wins.
            if (data[i].stagerematchingNo == rematchingCount)
                return data[i].shopId; // 일치하는 횟수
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

            // Only runs when a cache file exists, and then replaces all bundle rows with the
            // cached ones.
            _data = UtilFunc.JsonDeserialize<StagerematchingData[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The current language forms part of the file name, so caches are kept per language.
        string retVal = string.Format("StagerematchingData{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
