/*
 * Loads the level table for job level 5 (index 4 in LevelTableManager) from its asset bundle on
 * first access and keeps it; LevelTableManager reads its rows through data.
 */
using UnityEngine;

public class LevelTable5Manager : ScriptableObject
{
    static LevelTable5Manager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LevelTable[] _data = new LevelTable[0];

    // PROPERTIES ===================================================
    public LevelTable[] data { get { return _data; } }

    public static LevelTable5Manager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LevelTable5Manager LoadInstance()
    {
        // A null load leaves the cache empty, so each later access tries loading again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable5Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable5", false), "leveltable5", false);

        return _instance;
    }
}
