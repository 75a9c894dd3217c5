/*
 * Gives the intimacy table, loaded once from the intimacydata data-table asset bundle and cached
 * in a static field, and answers which creature a given creature is friendly with in a slot.
 */
using UnityEngine;

public class IntimacyDataManager : ScriptableObject
{
    static IntimacyDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private IntimacyData[] _data = new IntimacyData[0];

    // PROPERTIES ===================================================
    public IntimacyData[] data { get { return _data; } }

    public static IntimacyDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static IntimacyDataManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<IntimacyDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "intimacydata", false), "intimacydata", false);

        return _instance;
    }

    /// <summary>
    /// When the asset cannot be loaded, lookups see an empty table and so return -1.
    /// </summary>
    private static IntimacyData[] rows
    {
        get { return instance != null ? instance.data : new IntimacyData[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The creature a creature (any grade of it) is friendly with in a friendship slot, or -1.
    /// </summary>
    public static int GetCreatureIDAtIndex(int creatureId, int index)
    {
        foreach (IntimacyData row in rows)
        {
            // The first row that GameRule.IsSameCreature matches decides the answer; later rows
            // are not searched, even when this row lacks the slot.
            if (!GameRule.IsSameCreature(row.creatureId, creatureId))
                continue;

            // Example: with two friend ids, index 1 returns the second id, while index 2 or -1
            // returns -1.
            if (row.friendCreatureIds != null && index >= 0 && index < row.friendCreatureIds.Length)
                return row.friendCreatureIds[index];

            return -1;
        }

        return -1;
    }
}
