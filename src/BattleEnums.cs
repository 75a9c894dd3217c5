/// <summary>
/// What a unit on the battle map is: a hero of the player, the tutorial's hero (who never lands a
/// critical hit), a monster, a neutral Npc hostile to both, or a map object (an obstacle that only
/// damage and utility effects touch).
/// </summary>
public enum CharacterType
{
	Player,
	TutorialPlayer,
	Monster,
	Npc,
	MapObject,
}

public enum GameCampType
{
	Player,
	Opponent0,
}

/// <summary>
/// Whether a match-up favours the attacker (job, moving type, direction, co-operative play).
/// </summary>
public enum BattleAdvantageType
{
	Normal,
	Advantage,
}

/// <summary>
/// The outcome of comparing two jobs in the rock-scissors-paper wheel.
/// </summary>
public enum CompareJobType
{
	Equal,
	Win,
	Lose,
}

/// <summary>
/// The way a unit faces on the battle map (a resurrected hero is placed facing one of them).
/// </summary>
public enum DirectionType
{
	Up,
	Right,
	Down,
	Left,
}
