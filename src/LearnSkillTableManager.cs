/*
 * Loads the learn skill table from an asset bundle on first use and finds a row by skill slot
 * index with a linear scan.
 */
using UnityEngine;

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
        // If loading yields null, the cache stays null and each later access retries.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<LearnSkillTableManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "learnskilltable", false), "learnskilltable", false);

        return _instance;
    }

    private static LearnSkillTable[] rows
    {
        get { return instance != null ? instance.data : new LearnSkillTable[0]; }
    }

    // FUNCTIONS =======================================================
    public LearnSkillTable GetLearnSkillbySkillIndex(int skillIndex)
    {
        // The first row with a matching skillIndex wins, so later duplicates are never reached; no
        // match, or no table, gives null.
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
