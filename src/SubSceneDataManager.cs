/*
 * Loads the sub scene table from an asset bundle on first use and keeps it in a static field.
 * GetData then searches its rows for an id, and an empty array stands in when the asset cannot be
 * loaded.
 */
using UnityEngine;

/// <summary>
/// Sub scene table, a lazily loaded single asset.
/// </summary>
public class SubSceneDataManager : ScriptableObject
{
    static SubSceneDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private SubSceneData[] _data = new SubSceneData[0];

    // PROPERTIES ===================================================
    public SubSceneData[] data { get { return _data; } }

    public static SubSceneDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static SubSceneDataManager LoadInstance()
    {
        // Only a non-null result is kept, so a failed load is tried again on every later access.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<SubSceneDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "subscenedata", false), "subscenedata", false);

        return _instance;
    }

    private static SubSceneData[] rows
    {
        get { return instance != null ? instance.data : new SubSceneData[0]; }
    }

    // FUNCTIONS =======================================================
    public static SubSceneData GetData(int id)
    {
        // A linear scan: with duplicate ids the first row in array order wins, and a missing id
        // returns null.
        foreach (SubSceneData row in rows)
        {
            if (row.subsceneId == id)
            {
                return row;
            }
        }

        return null;
    }
}
