/// <summary>
/// Eight byte-sized members, Score 0 through None 7; the default is Score.
/// </summary>
public enum ScoreTableType : byte
{
	Score,
	EXP,
	Gold,
	Equipment,
	Monster,
	Manastone,
	Gene,
	None
}
