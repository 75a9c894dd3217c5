using UnityEngine;

public class EquipHideTableManager : ScriptableObject
{
    static EquipHideTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private EquipHideTable[] _data = new EquipHideTable[0];

    // PROPERTIES ===================================================
    public EquipHideTable[] data { get { return _data; } }

    public static EquipHideTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static EquipHideTableManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<EquipHideTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "equiphidetable", false), "equiphidetable", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// Compares by ToString, so an int and a string with the same text match. Returns the first
    /// match, or null if none.
    /// </summary>
    public static EquipHideTable GetDataWithValue(int fieldNo, object value)
    {
        foreach (EquipHideTable data in instance.data)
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
