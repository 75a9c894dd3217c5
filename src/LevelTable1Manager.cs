/*
 * Loads the level table for job level 1 (index 0 in LevelTableManager) from its asset bundle on
 * first access and keeps it; LevelTableManager reads its rows through data.
 */
using UnityEngine;

public class LevelTable1Manager : ScriptableObject
{
    static LevelTable1Manager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LevelTable[] _data = new LevelTable[0];

    // PROPERTIES ===================================================
    public LevelTable[] data { get { return _data; } }

    public static LevelTable1Manager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LevelTable1Manager LoadInstance()
    {
        // A null load leaves the cache empty, so each later access tries loading again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable1Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable1", false), "leveltable1", false);

        return _instance;
    }
}
