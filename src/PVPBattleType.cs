/// <summary>
/// Four filters numbered 0 to 3; Max equals 4, their count.
/// </summary>
public enum PVPBattleType
{
	AllOffense,
	AllDefense,
	OnlyRevengeOffense,
	OnlyRevengeDefense,
	Max
}
