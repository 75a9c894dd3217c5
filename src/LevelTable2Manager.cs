/*
 * Loads the level table for job level 2 (index 1 in LevelTableManager) from its asset bundle on
 * first access and keeps it; LevelTableManager reads its rows through data.
 */
using UnityEngine;

public class LevelTable2Manager : ScriptableObject
{
    static LevelTable2Manager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LevelTable[] _data = new LevelTable[0];

    // PROPERTIES ===================================================
    public LevelTable[] data { get { return _data; } }

    public static LevelTable2Manager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LevelTable2Manager LoadInstance()
    {
        // A null load leaves the cache empty, so each later access tries loading again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable2Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable2", false), "leveltable2", false);

        return _instance;
    }
}
