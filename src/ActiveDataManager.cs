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

    private static ActiveDataManager LoadInstance()
    {
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<ActiveDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "activedata", false), "activedata", false);

        return _instance;
    }

    /// <summary>
    /// The rows of the table, none when its asset is missing.
    /// </summary>
    private static ActiveData[] rows
    {
        get { return instance != null ? instance.data : new ActiveData[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The first row with this id, or null.
    /// </summary>
    public static ActiveData GetData(int id)
    {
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
