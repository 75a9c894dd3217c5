/// <summary>
/// Whose skill is opened, creature or lord, with None last as 2.
/// </summary>
public enum OpenSkillKind
{
    Creature,
    Lord,

    None,
}
