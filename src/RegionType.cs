/// <summary>
/// Stored as a byte; Count is a sentinel equal to the number of regions (8).
/// </summary>
public enum RegionType : byte
{
	Normal,
	Tutorial,
	Dimension,
	DailyDungeon,
	LostIsland,
	InfinityDungeon,
	PVP,
	GuildRaid,
	Count
}
