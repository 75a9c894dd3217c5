/*
 * Loads the smelt exchange table once from the "smeltexchangetable" asset bundle, on first use of
 * instance, and keeps it in a static field. GetItem finds the row for a base metal and a compose
 * type. Other lookups work by array index or by the text of one field. The rows can be saved to
 * and restored from an ES2 cache file whose name includes the current language.
 */
using UnityEngine;

public class SmeltExchangeTableManager : ScriptableObject
{
    public SmeltExchangeTable[] data { get { return _data; } }
    [SerializeField] SmeltExchangeTable[] _data = new SmeltExchangeTable[0];

    // for singleton
    private static SmeltExchangeTableManager _instance;
    public  static SmeltExchangeTableManager   instance { get { return LoadInstance(); } }
    private static SmeltExchangeTableManager LoadInstance()
    {
        // The table is loaded once. A null result is not cached, so the next access loads again.
        if (_instance == null) {
            const string bundleBaseName = "smeltexchangetable";
            string bundlePath = ResourceManager.GetAssetBundlePath("/Resources/datatable", bundleBaseName, false);
            _instance = ResourceManager.LoadResourceFromAssetBundle<SmeltExchangeTableManager>(bundlePath, bundleBaseName, false);
        }
        return _instance;
    }

    static public SmeltExchangeTable GetItem(int baseMetalID, SmeltMaterialComposeType type)
    {
        // Rows are scanned in order. The first one whose exchange equals the type's int value and
        // whose baseMetal equals baseMetalID is returned, and null is returned if none qualifies.
        foreach(SmeltExchangeTable data in instance.data)
        {
            if ((int)type != data.exchange)
                continue;

            if (baseMetalID == data.baseMetal) {
                return data;
            }
        }
        return null;
    }

    // common method
    static public SmeltExchangeTable GetDataAtIndex(int index)
    {
        // An index that is negative or past the end returns null.
        return ((index >= 0) && (index < instance.data.Length)) ? instance.data[index] : null;
    }

    static public SmeltExchangeTable GetDataWithValue(int fieldNo, object value)
    {
        foreach (SmeltExchangeTable data in instance.data)
        {
            object cellValue = data.GetValueAtIndex(fieldNo);
            // Matching compares ToString text, so values of different types match when they print
            // the same.
            if (cellValue.ToString() == value.ToString())
            {
                return data;
            }
        }

        return null;
    }

    static public int GetIndexWithValue(int fieldNo, object value)
    {
        for (int i = 0; i < instance.data.Length; ++i)
        {
            // Null rows are skipped, while the returned index still counts them.
            if (instance.data[i] == null)
                continue;

            object cellValue = instance.data[i].GetValueAtIndex(fieldNo);
            if (cellValue.ToString() == value.ToString())
            {
                return i;
            }
        }

        return -1;
    }

    public void SaveDataCache()
    {
        var rawData = UtilFunc.JsonSerialize(_data);

        var fileName = GetCacheFileName();
        ES2.Save(rawData, fileName);
    }

    public void LoadDataCache()
    {
        var fileName = GetCacheFileName();
        // When no cache file exists, the current rows stay unchanged.
        if (ES2.Exists(fileName) == false)
            return;

        var rawString = ES2.Load<string>(fileName);
        _data = UtilFunc.JsonDeserialize<SmeltExchangeTable[]>(rawString);
    }
    
    public bool IsHaveDataCache()
    {
        var fileName = GetCacheFileName();
        return ES2.Exists(fileName);
    }

    string GetCacheFileName()
    {
        // The language's ToString text is appended, giving a separate file per language.
        var fileName = string.Format("SmeltExchangeTable{0}", GameConfig.instance.language.ToString());
        return fileName;
    }
}
