using UnityEngine;

/// <summary>
/// Skill level table, a lazily loaded single asset.
/// </summary>
public class SkillLevelTableManager : ScriptableObject
{
    static SkillLevelTableManager _instance = null;

    // SERIALIZED ====================================================
    [SerializeField]
    private SkillLevelTable[] _data = new SkillLevelTable[0];

    // PROPERTIES ===================================================
    public SkillLevelTable[] data { get { return _data; } }

    public static SkillLevelTableManager instance
    {
        get
        {
            return LoadInstance();
        }
    }

    private static SkillLevelTableManager LoadInstance()
    {
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<SkillLevelTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "skillleveltable", false), "skillleveltable", false);

        return _instance;
    }

    private static SkillLevelTable[] rows
    {
        get { return instance != null ? instance.data : new SkillLevelTable[0]; }
    }

    // FUNCTIONS =======================================================
    public static SkillLevelTable GetData(int id)
    {
        foreach (SkillLevelTable row in rows)
        {
            if (row.skillId == id)
            {
                return row;
            }
        }

        return null;
    }

    /// <summary>
    /// The genes a skill at this level needs to rise one level; 0 at its highest level, for a level
    /// below 1, or with no row.
    /// </summary>
    public int GetNeedGeneCount(SkillLevelTable table, int level)
    {
        if (table == null || table.needGenes == null || level < 1 || level >= table.maxLevel)
        {
            return 0;
        }

        int index = level - 1;
        return index < table.needGenes.Length ? table.needGenes[index] : 0;
    }
}
