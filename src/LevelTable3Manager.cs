/*
 * Loads the level table for job level 3 (index 2 in LevelTableManager) from its asset bundle on
 * first access and keeps it; LevelTableManager reads its rows through data.
 */
using UnityEngine;

public class LevelTable3Manager : ScriptableObject
{
    static LevelTable3Manager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LevelTable[] _data = new LevelTable[0];

    // PROPERTIES ===================================================
    public LevelTable[] data { get { return _data; } }

    public static LevelTable3Manager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LevelTable3Manager LoadInstance()
    {
        // A null load leaves the cache empty, so each later access tries loading again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable3Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable3", false), "leveltable3", false);

        return _instance;
    }
}
