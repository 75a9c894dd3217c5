/*
 * Loads the lord active skill table from the datatable asset bundle on first use, then finds a row
 * by its active id with a linear search.
 */
using UnityEngine;

/// <summary>
/// Lord active skill table, a lazily loaded single asset.
/// </summary>
public class ActiveDataManager : ScriptableObject
{
    static ActiveDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private ActiveData[] _data = new ActiveData[0];

    // PROPERTIES ===================================================
    public ActiveData[] data { get { return _data; } }

    public static ActiveDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    /// <summary>
    /// If the load fails, _instance stays null, so each later call tries the bundle again.
    /// </summary>
    private static ActiveDataManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<ActiveDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "activedata", false), "activedata", false);

        return _instance;
    }

    /// <summary>
    /// When the table did not load, this is an empty array, so GetData returns null.
    /// </summary>
    private static ActiveData[] rows
    {
        get { return instance != null ? instance.data : new ActiveData[0]; }
    }

    // FUNCTIONS =======================================================
    public static ActiveData GetData(int id)
    {
        // The first row with the id in table order wins, and no match gives null.
        foreach (ActiveData row in rows)
        {
            if (row.activeId == id)
            {
                return row;
            }
        }

        return null;
    }
}
