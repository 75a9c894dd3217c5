/*
 * Loads the potential table asset from its asset bundle on first access and answers lookups by
 * potential id or by row index. When the asset fails to load, rows is an empty array, so every
 * lookup returns null instead of throwing.
 */
using UnityEngine;

/// <summary>
/// Potential table, a lazily loaded single asset.
/// </summary>
public class PotentialTableManager : ScriptableObject
{
    static PotentialTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private PotentialTable[] _data = new PotentialTable[0];

    // PROPERTIES ===================================================
    public PotentialTable[] data { get { return _data; } }

    public static PotentialTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static PotentialTableManager LoadInstance()
    {
        // The load is tried again on each access while _instance stays null.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<PotentialTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "potentialtable", false), "potentialtable", false);

        return _instance;
    }

    private static PotentialTable[] rows
    {
        get { return instance != null ? instance.data : new PotentialTable[0]; }
    }

    // FUNCTIONS =======================================================
    public static PotentialTable GetData(int id)
    {
        // A linear scan that returns the first row with that id, so later rows with a duplicate id
        // are never returned.
        foreach (PotentialTable row in rows)
        {
            if (row.potentialId == id)
            {
                return row;
            }
        }

        return null;
    }

    public static PotentialTable GetDataAtIndex(int index)
    {
        // Bounds check: with 5 rows, an index of 5 or -1 returns null.
        if (index >= 0 && index < rows.Length)
        {
            return rows[index];
        }

        return null;
    }
}
