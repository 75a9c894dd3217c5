/*
 * Loads the level table for job level 4 (index 3 in LevelTableManager) from its asset bundle on
 * first access and keeps it; LevelTableManager reads its rows through data.
 */
using UnityEngine;

public class LevelTable4Manager : ScriptableObject
{
    static LevelTable4Manager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LevelTable[] _data = new LevelTable[0];

    // PROPERTIES ===================================================
    public LevelTable[] data { get { return _data; } }

    public static LevelTable4Manager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LevelTable4Manager LoadInstance()
    {
        // A null load leaves the cache empty, so each later access tries loading again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable4Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable4", false), "leveltable4", false);

        return _instance;
    }
}
