using UnityEngine;

/// <summary>
/// Enchant count to quality table, a lazily loaded single asset.
/// </summary>
public class EquipEnchantQualityManager : ScriptableObject
{
    static EquipEnchantQualityManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private EquipEnchantQuality[] _data = new EquipEnchantQuality[0];

    // PROPERTIES ===================================================
    public EquipEnchantQuality[] data { get { return _data; } }

    public static EquipEnchantQualityManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static EquipEnchantQualityManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<EquipEnchantQualityManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "equipenchantquality", false), "equipenchantquality", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// Compares by ToString, so an int and a string with the same text match. Returns the first
    /// match, or null if none.
    /// </summary>
    public static EquipEnchantQuality GetDataWithValue(int fieldNo, object value)
    {
        foreach (EquipEnchantQuality data in instance.data)
        {
            object dataVal = data.GetValueAtIndex(fieldNo);

            if (dataVal.ToString() == value.ToString())
            {
                return data;
            }
        }

        return null;
    }
}
