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
	Count,
	EVENT,	// the event regions the lost heroes popup lists (after Count, which stays the number of regions)
}
