/*
 * Holds the material-equip success probability table as a ScriptableObject that is loaded once
 * from the datatable asset bundle and reached through the static instance property. GetTable turns
 * a base item's enchant count into a quality through the enchant quality table. It then picks the
 * row keyed by the grade and quality differences between the material item and the base item. The
 * generic lookups work by array index or by any field compared as text, and the cache methods save
 * or restore the array as per-language JSON.
 */
using UnityEngine;

public class MaterialEquipSuccessProbabilityManager : ScriptableObject
{
    /// <summary>
    /// Null until the first access to instance. A null load result is retried on the next access.
    /// </summary>
    static MaterialEquipSuccessProbabilityManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private MaterialEquipSuccessProbability[] _data = new MaterialEquipSuccessProbability[0];

    // PROPERTIES ===================================================
    public MaterialEquipSuccessProbability[] data { get { return _data; } }

    public static MaterialEquipSuccessProbabilityManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static MaterialEquipSuccessProbabilityManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<MaterialEquipSuccessProbabilityManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "materialequipsuccessprobability", false), "materialequipsuccessprobability", false);

        return _instance;
    }

    public MaterialEquipSuccessProbability GetTable(int baseEquipGrade, int baseEquipEnchantCount, int materialEquipGrade, int materialEquipQuality)
    {
        // Field 0 of the enchant quality table is matched against the enchant count as text, and
        // the first matching row supplies the base quality.
        var enchantQuality = EquipEnchantQualityManager.GetDataWithValue(0, baseEquipEnchantCount);  // 강화 횟수에 해당하는 퀄리티 리턴
        // Rows store differences, not absolute values. Base grade 3 with material grade 4 gives
        // diffGrade 1, and base quality 2 with material quality 5 gives diffQuality 3. The row
        // with materialEquipGrade 1 and materialEquipQuality 3 is then the one returned.
        int diffGrade = materialEquipGrade - baseEquipGrade;
        int diffQuality = materialEquipQuality - enchantQuality.quality;
        // Reads the singleton's rows whichever object the method is called on. Returns the first
        // row matching both differences, or null when no row does.
        foreach (var item in instance.data)
        {
            if (diffGrade != item.materialEquipGrade)
                continue;
            if (diffQuality != item.materialEquipQuality)
                continue;
            return item;
        }
        return null;
    }

    // FUNCTIONS =======================================================
    // Common-----------------------------------
    public static MaterialEquipSuccessProbability GetDataAtIndex(int index)
    {
        if (index >= 0 && index < instance.data.Length)
        {
            return instance.data[index];
        }

        return null;
    }

    public static MaterialEquipSuccessProbability GetDataWithValue(int fieldNo, object value)
    {
        foreach (MaterialEquipSuccessProbability data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            // Matches on ToString text, so int 2 and "2" are equal here.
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
            MaterialEquipSuccessProbability data = instance.data[i];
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

            // Runs only when the cache file exists, and then replaces the entire array.
            _data = UtilFunc.JsonDeserialize<MaterialEquipSuccessProbability[]>(jsonStr);
        }
    }

    public bool IsHaveDataCache()
    {
        string fileName = GetCacheFileName();

        return ES2.Exists(fileName);
    }

    private string GetCacheFileName()
    {
        // The language suffix gives every language its own cache file.
        string retVal = string.Format("MaterialEquipSuccessProbability{0}", GameConfig.instance.language.ToString());
        return retVal;
    }
}
