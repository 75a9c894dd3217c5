/// <summary>
/// Which inventory or team a screen shows: the player's heroes, monsters or equipment, or the
/// heroes of the PVP or dimension break team.
/// </summary>
public enum InventoryKind
{
	Player,
	Monster,
	Equipment,
	PVPTeam,
	Dimension,
}
