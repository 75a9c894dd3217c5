/*
 * Loads the equipment table asset from the "equiptable" asset bundle on first access and caches
 * it. GetData scans the rows one by one for a matching equipId.
 */
using UnityEngine;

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
        // While the load returns null, each access tries again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<EquipTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "equiptable", false), "equiptable", false);

        return _instance;
    }

    private static EquipTable[] rows
    {
        // A failed load yields an empty array, so GetData returns null instead of throwing.
        get { return instance != null ? instance.data : new EquipTable[0]; }
    }

    // FUNCTIONS =======================================================
    public static EquipTable GetData(int id)
    {
        foreach (EquipTable row in rows)
        {
            // The first row with the id wins; later rows with the same id are never returned.
            if (row.equipId == id)
            {
                return row;
            }
        }

        return null;
    }
}
