using UnityEngine;

/// <summary>
/// Monster table, a lazily loaded single asset.
/// </summary>
public class MonsterDataManager : ScriptableObject
{
    static MonsterDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private MonsterData[] _data = new MonsterData[0];

    // PROPERTIES ===================================================
    public MonsterData[] data { get { return _data; } }

    public static MonsterDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static MonsterDataManager LoadInstance()
    {
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<MonsterDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "monsterdata", false), "monsterdata", false);

        return _instance;
    }

    /// <summary>
    /// The rows of the table, none when its asset is missing.
    /// </summary>
    private static MonsterData[] rows
    {
        get { return instance != null ? instance.data : new MonsterData[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The first row with this id, or null.
    /// </summary>
    public static MonsterData GetData(int id)
    {
        foreach (MonsterData row in rows)
        {
            if (row.monsterId == id)
            {
                return row;
            }
        }

        return null;
    }
}
