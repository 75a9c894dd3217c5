/// <summary>
/// Two sources for a newly obtained creature, SubScenario 0 and HeroInventory 1.
/// </summary>
public enum NewOptainCreatureTypes
{
    SubScenario,
    HeroInventory,
}
