/// <summary>
/// A creature's growth curve (CreatureData.levelType): which of the level tables 1 to 5 gives its
/// experience per level (LevelTableManager).
/// </summary>
public enum GrowthType : byte
{
}
