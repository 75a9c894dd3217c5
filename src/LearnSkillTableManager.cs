using UnityEngine;

/// <summary>
/// Learn skill table, a lazily loaded single asset.
/// </summary>
public class LearnSkillTableManager : ScriptableObject
{
    static LearnSkillTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private LearnSkillTable[] _data = new LearnSkillTable[0];

    // PROPERTIES ===================================================
    public LearnSkillTable[] data { get { return _data; } }

    public static LearnSkillTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static LearnSkillTableManager LoadInstance()
    {
        // Loaded from the asset bundle on first access only; later calls reuse the cached
        // instance.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LearnSkillTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "learnskilltable", false), "learnskilltable", false);

        return _instance;
    }

    /// <summary>
    /// The rows of the table, none when its asset is missing.
    /// </summary>
    private static LearnSkillTable[] rows
    {
        get { return instance != null ? instance.data : new LearnSkillTable[0]; }
    }

    // FUNCTIONS =======================================================
    /// <summary>
    /// The row of a skill slot, or null.
    /// </summary>
    public LearnSkillTable GetLearnSkillbySkillIndex(int skillIndex)
    {
        foreach (LearnSkillTable row in rows)
        {
            if (row.skillIndex == skillIndex)
            {
                return row;
            }
        }

        return null;
    }
}
