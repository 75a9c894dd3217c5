/*
 * Loads the soul gear table from its asset bundle on first access and caches it in a static field.
 * Both lookups go through rows, which falls back to an empty array when the asset did not load, so
 * both searches then find nothing and return null. GetData matches the soul gear id, and
 * GetDataWithValue matches any column read through the row's GetValueAtIndex; each returns the
 * first match.
 */
using UnityEngine;

/// <summary>
/// Soul gear table, a lazily loaded single asset.
/// </summary>
public class SoulGearTableManager : ScriptableObject
{
    static SoulGearTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private SoulGearTable[] _data = new SoulGearTable[0];

    // PROPERTIES ===================================================
    public SoulGearTable[] data { get { return _data; } }

    public static SoulGearTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static SoulGearTableManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<SoulGearTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "soulgeartable", false), "soulgeartable", false);

        return _instance;
    }

    private static SoulGearTable[] rows
    {
        get { return instance != null ? instance.data : new SoulGearTable[0]; }
    }

    // FUNCTIONS =======================================================
    public static SoulGearTable GetData(int id)
    {
        foreach (SoulGearTable row in rows)
        {
            if (row.soulGearId == id)
            {
                return row;
            }
        }

        return null;
    }

    /// <summary>
    /// fieldNo picks a column of SoulGearTable.GetValueAtIndex (0 id, 1 creature, 2 name, 3 parts).
    /// Values compare as strings, so an int 5 matches the byte 5 of parts, and an unknown fieldNo
    /// matches no row.
    /// </summary>
    public static SoulGearTable GetDataWithValue(int fieldNo, object value)
    {
        foreach (SoulGearTable row in rows)
        {
            object rowValue = row.GetValueAtIndex(fieldNo);

            if (rowValue != null && rowValue.ToString() == value.ToString())
            {
                return row;
            }
        }

        return null;
    }
}
