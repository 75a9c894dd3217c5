using UnityEngine;

/// <summary>
/// The creature level table of job level 3, a lazily loaded single asset.
/// </summary>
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
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LevelTable3Manager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "leveltable3", false), "leveltable3", false);

        return _instance;
    }
}
