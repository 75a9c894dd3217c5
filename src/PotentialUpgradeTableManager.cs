/*
 * Holds potential upgrade rows in a ScriptableObject that the instance property loads once from an
 * asset bundle. Rows are found by index or by a field value compared as text, and
 * GetSlotUpgradeCost uses the value lookup on field 0 to price a slot. The array can be cached to
 * and reloaded from an ES2 file named per language.
 */
using UnityEngine;

public class PotentialUpgradeTableManager : ScriptableObject
{
    static PotentialUpgradeTableManager _instance;

    [SerializeField]
    PotentialUpgradeTable[] _data = new PotentialUpgradeTable[0];
    public PotentialUpgradeTable[] data { get { return _data; } }

    public static PotentialUpgradeTableManager instance { get { return LoadInstance(); } }

    private static PotentialUpgradeTableManager LoadInstance()
    {
        // Loads only while nothing is held, so later calls reuse one object; if the load yields
        // null, the next access tries again.
        if (_instance == null)
        {
            var path = ResourceManager.GetAssetBundlePath("/Resources/datatable", "potentialupgradetable");
            _instance = ResourceManager.LoadResourceFromAssetBundle<PotentialUpgradeTableManager>(path, "potentialupgradetable");
        }
        return _instance;
    }

    public static PotentialUpgradeTable GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
            return instance.data[index];
        return null;
    }
    public static PotentialUpgradeTable GetDataWithValue(int fieldNo, object value)
    {
        foreach (var info in instance.data)
        {
            object curValue = info.GetValueAtIndex(fieldNo);
            if (curValue.ToString() == value.ToString())
                return info;
        }
        return null;
    }
    public static int GetIndexWithValue(int fieldNo, object value)
    {
        var datas = instance.data;
        for (int i = 0; i < datas.Length; ++i)
        {
            // Null rows are skipped here, and -1 means no row's field text matched.
            if (datas[i] == null)
                continue;

            object curValue = datas[i].GetValueAtIndex(fieldNo);
            if (curValue.ToString() == value.ToString())
                return i;
        }
        return -1;
    }
    public void SaveDataCache()
    {
        string data = UtilFunc.JsonSerialize(_data);
        string fileName = GetCacheFileName();
        ES2.Save(data, fileName);
    }
    public void LoadDataCache()
    {
        string fileName = GetCacheFileName();
        if (!ES2.Exists(fileName))
            return;

        string data = ES2.Load<string>(fileName);
        _data = UtilFunc.JsonDeserialize<PotentialUpgradeTable[]>(data);
    }
    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();
        return ES2.Exists(fileName);
    }
    private string GetCacheFileName()
    {
        // The language suffix gives each language its own cache file, so switching language reads
        // a different cache.
        string fileName = string.Format("PotentialUpgradeTable{0}", GameConfig.instance.language.ToString());
        return fileName;
    }

    public static int GetSlotUpgradeCost(int potentialPhase)
    {
        // Matches field 0 by text against the phase. Example: phase 2 returns the manastone of the
        // first row whose field 0 reads 2, and 0 if none does.
        PotentialUpgradeTable potentialUpgradeByVersion = GetDataWithValue(0, potentialPhase);
        if (potentialUpgradeByVersion != null)
            return potentialUpgradeByVersion.manastone;

        return 0;
    }
}
