/// <summary>
/// Builds the description text of a skill for the skill screens and set bonuses.
/// </summary>
public static class SkillStringManager
{
    /// <summary>
    /// The skill's description text. creatureInstanceId is the owning creature (-1 for none) and
    /// level the skill level the text is shown at; the per-creature and per-level values are not
    /// read: the text is the table's description as it stands. A null skill gives an empty
    /// string.
    /// </summary>
    public static string SkillString(SkillData skillData, long creatureInstanceId, int level)
    {
        if (skillData == null || skillData.skillDesc == null)
            return string.Empty;

        return skillData.skillDesc;
    }
}
