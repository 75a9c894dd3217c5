/*
 * Holds the consecutive-buff table as a ScriptableObject that is loaded once from the datatable
 * asset bundle and reached through the static instance property. The static lookups read the
 * singleton's array: by skillId, by array index, or by any field compared as text. GetSkillId maps
 * a buff type and a count to a skill id, capping the count at the largest count that type defines.
 * The cache methods write the array to a per-language JSON save file and can read it back over the
 * bundle data.
 */
using UnityEngine;

public class ConsecutiveBuffManager : ScriptableObject
{
    /// <summary>
    /// Shared by every static lookup. It stays null until the first access to instance, and if the
    /// bundle load yields null, the next access tries again.
    /// </summary>
    static ConsecutiveBuffManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private ConsecutiveBuff[] _data = new ConsecutiveBuff[0];

    // PROPERTIES ===================================================
    public ConsecutiveBuff[] data { get { return _data; } }

    public static ConsecutiveBuffManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static ConsecutiveBuffManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<ConsecutiveBuffManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "consecutivebuff", false), "consecutivebuff", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static ConsecutiveBuff GetData(int id)
    {
        // Linear scan that returns the first row whose skillId equals id, or null when no row
        // does.
        foreach (ConsecutiveBuff data in instance.data)
        {
            if (data.skillId == id)
                return data;
        }
        return null;
    }

    public static ConsecutiveBuff GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static ConsecutiveBuff GetDataWithValue(int fieldNo, object value)
    {
        foreach (ConsecutiveBuff data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Both sides are compared by their ToString text, so a row holding int 5 matches a
            // value of 5 or "5". The first such row is the one returned.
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
            ConsecutiveBuff data = instance.data[i];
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

    // BuffOut (곰머리) : [ConsecutiveBuff]skill테이블 연결, key 연결고리 같은 skill, 전달, 인자
    public int GetSkillId(ConsecutiveBuffType buffType, int consecutiveNo)
    {
        // The first pass finds the highest consecutiveNo among rows of this buffType. It stays 0
        // when the type has no rows.
        int maxValue = 0;
        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i].buffType == (int)buffType)
            {
                if (data[i].consecutiveNo > maxValue)
                    maxValue = data[i].consecutiveNo;
            }
        }
        // A count past the table's end reuses the last entry: with rows 1, 2 and 3 for a type, a
        // request for 5 becomes 3 and returns that row's skillId. Counts at or below the maximum
        // are kept as they are, so a gap in the numbering or a negative count falls through to -1.
        if (consecutiveNo > maxValue)
            consecutiveNo = maxValue;

        for (int i = 0; i < data.Length; ++i)
        {
            if (data[i].buffType == (int)buffType)
            {
                if (data[i].consecutiveNo == consecutiveNo)
                    return data[i].skillId; // 일치하는 횟수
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

            // Replaces the bundle rows only when a cache file exists; otherwise the asset data
            // stays in place.
            _data = UtilFunc.JsonDeserialize<ConsecutiveBuff[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The current language is part of the name, so each language keeps its own cache file.
        string retVal = string.Format("ConsecutiveBuff{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
