/*
 * Serves CreatureHideTable rows from a ScriptableObject that the instance property loads from an
 * asset bundle on first use and keeps in a static field. Static lookups find rows by creature id,
 * by position or by the text of any column value. SaveDataCache and LoadDataCache move the whole
 * array to and from an ES2 file named per language.
 */
using UnityEngine;

public class CreatureHideTableManager : ScriptableObject
{
    private static CreatureHideTableManager _instance;

    [SerializeField] private CreatureHideTable[] _data = new CreatureHideTable[0];


    public CreatureHideTable[] data
    {
        get
        {
            return _data;
        }
    }

    public static CreatureHideTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static CreatureHideTableManager LoadInstance()
    {
        if (_instance == null)
        {
            // The table is looked up by the fixed name creaturehidetable under the datatable
            // bundle path. It is loaded at most once while the instance stays alive.
            string path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "creaturehidetable", false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<CreatureHideTableManager>(path, "creaturehidetable", false);
        }
        return _instance;
    }

    /// <summary>
    /// Returns the first row whose creatureId equals id, or null. Duplicate ids resolve to the
    /// earliest row.
    /// </summary>
    public static CreatureHideTable GetData(int id)
    {
        foreach(CreatureHideTable temp in instance.data)
        {
            if (temp.creatureId == id) return temp;
        }
        return null;
    }

    public static CreatureHideTable GetDataAtIndex(int index)
    {
        // Bounds-checked: a negative or too large index returns null instead of throwing.
        if (index >= 0 && index < instance.data.Length) return instance.data[index];
        return null;
    }

    public static CreatureHideTable GetDataWithValue(int fieldNo, object value)
    {
        foreach(CreatureHideTable temp in instance.data)
        {
            object getValue = temp.GetValueAtIndex(fieldNo);
            if (getValue.ToString() == value.ToString()) return temp;
        }
        return null;
    }

    public static int GetIndexWithValue(int fieldNo, object value)
    {
        CreatureHideTable[] arrDatas = instance.data;
        for (int inx = 0; inx < arrDatas.Length; ++inx)
        {
            if (arrDatas[inx] == null) continue;
            object getValue = arrDatas[inx].GetValueAtIndex(fieldNo);
            // Returns the position of the first non-null row whose value text equals value's text,
            // or -1 when none matches. For example, fieldNo 1 with value 1 finds the first row
            // with herolist 1.
            if (getValue.ToString() == value.ToString()) return inx;
        }
        return -1;
    }

    public void SaveDataCache()
    {
        string json = UtilFunc.JsonSerialize(_data);
        string cacheFileName = GetCacheFileName();
        ES2.Save(json, cacheFileName);
    }

    public void LoadDataCache()
    {
        string cacheFileName = GetCacheFileName();
        if (ES2.Exists(cacheFileName) == false) return;
        string json = ES2.Load<string>(cacheFileName);
        _data = UtilFunc.JsonDeserialize<CreatureHideTable[]>(json);
    }

    /// <summary>
    /// Only reports whether the cache file for the current language exists; LoadDataCache does the
    /// same check itself.
    /// </summary>
    public bool IsHaveDataCache()
    {
        string cacheFileName = GetCacheFileName();
        return ES2.Exists(cacheFileName);
    }

    private string GetCacheFileName()
    {
        string fileName = string.Format("CreatureHideTable{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
}
