using UnityEngine;

/// <summary>
/// Skill table, a lazily loaded single asset.
/// </summary>
public class SkillDataManager : ScriptableObject
{
    static SkillDataManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private SkillData[] _data = new SkillData[0];

    // PROPERTIES ===================================================
    public SkillData[] data { get { return _data; } }

    public static SkillDataManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static SkillDataManager LoadInstance()
    {
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<SkillDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "skilldata", false), "skilldata", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The first row with this skill id, or null.
    /// </summary>
    public static SkillData GetData(int id)
    {
        foreach (SkillData data in instance.data)
        {
            if (data.skillId == id)
            {
                return data;
            }
        }

        return null;
    }
}
