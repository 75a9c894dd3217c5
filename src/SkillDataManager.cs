/*
 * Loads the skill table asset from the datatable asset bundle the first time instance is read,
 * then keeps it in a static field. Lookups scan the table's rows in order. The creature helpers
 * turn a slot index into a skill id, and then into that id's row through GetData.
 */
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
        // If the load gives null, _instance stays null and the next read of instance tries the
        // bundle again.
        if (_instance == null)
            _instance = ResourceManager.LoadResourceFromAssetBundle<SkillDataManager>(ResourceManager.GetAssetBundlePath("/Resources/datatable", "skilldata", false), "skilldata", false);

        return _instance;
    }

    // FUNCTIONS =======================================================
    public static SkillData GetData(int id)
    {
        // Returns the first row whose skillId matches, so a later row with the same id is never
        // reached.
        foreach (SkillData data in instance.data)
        {
            if (data.skillId == id)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// The skill in a skill slot of a creature (0 to 4, the creature table's skill0 to skill4), or
    /// null for an empty slot or no creature.
    /// </summary>
    public static SkillData GetDataAtIndexInCreatureData(CreatureData creatureData, int index)
    {
        int skillId = GetSkillIdAtIndex(creatureData, index);
        // Ids that GetSkillIdAtIndex maps to -1 skip the table scan and give null.
        return skillId > 0 ? GetData(skillId) : null;
    }

    public static int GetSkillIdAtIndex(CreatureData creatureData, int index)
    {
        if (creatureData == null)
            return -1;

        int skillId;
        switch (index)
        {
            case 0: skillId = creatureData.skill0; break;
            case 1: skillId = creatureData.skill1; break;
            case 2: skillId = creatureData.skill2; break;
            case 3: skillId = creatureData.skill3; break;
            case 4: skillId = creatureData.skill4; break;
            // An index outside 0 to 4 is treated like an empty slot.
            default: return -1;
        }

        // Zero and negative ids count as an empty slot. For example, skill3 = 0 gives -1, so
        // GetDataAtIndexInCreatureData returns null for index 3.
        return skillId > 0 ? skillId : -1;
    }
}
