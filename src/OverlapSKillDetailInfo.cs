/*
 * Holds one skill's data, explanation text, overlap table and enchant count together.
 */
using UnityEngine;

public class OverlapSKillDetailInfo
{
    public SkillData skillData;
    public string skillExplain;
    public SkillOverlapTable overlapTable;
    public int enchantCount;
}
