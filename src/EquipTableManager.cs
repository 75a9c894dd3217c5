using UnityEngine;

/// <summary>
/// Equipment table, a lazily loaded single asset.
/// </summary>
public class EquipTableManager : ScriptableObject
{
    static EquipTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private EquipTable[] _data = new EquipTable[0];

    // PROPERTIES ===================================================
    public EquipTable[] data { get { return _data; } }

    public static EquipTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static EquipTableManager LoadInstance()
    {
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<EquipTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "equiptable", false), "equiptable", false);

        return _instance;
    }

    /// <summary>
    /// The rows of the table, none when its asset is missing.
    /// </summary>
    private static EquipTable[] rows
    {
        get { return instance != null ? instance.data : new EquipTable[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The first row with this id, or null.
    /// </summary>
    public static EquipTable GetData(int id)
    {
        foreach (EquipTable row in rows)
        {
            if (row.equipId == id)
            {
                return row;
            }
        }

        return null;
    }
}
