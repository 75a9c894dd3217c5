using UnityEngine;

/// <summary>
/// The creature level table of job level 5, a lazily loaded single asset.
/// </summary>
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
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable5Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable5", false), "leveltable5", false);

        return _instance;
    }
}
