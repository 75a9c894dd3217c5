/*
 * Holds the monster table loaded from the monsterdata asset bundle and finds its rows by
 * monsterId.
 */
using UnityEngine;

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
        // The table is loaded on first use; if the load yields null, it is tried again on the next
        // access.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<MonsterDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "monsterdata", false), "monsterdata", false);

        return _instance;
    }

    private static MonsterData[] rows
    {
        // When the table cannot be loaded, lookups see an empty table and GetData returns null.
        get { return instance != null ? instance.data : new MonsterData[0]; }
    }

    // FUNCTIONS =======================================================
    public static MonsterData GetData(int id)
    {
        // A linear search: when monsterIds repeat, the first matching row wins.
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
