// The parts of the dungeon replies that the reward classes read. The field names follow the other
// replies (gold, lord_exp, ecoin_code and ecoin_count as EventCoin has them).

/// <summary>
/// The client reward of a dungeon run, given at its start and paid out with a win: gold, the
/// heroes' and the lord's experience, and the event coins of the dungeon's event.
/// </summary>
public partial class GameRewardInfo
{
	public int gold;
	public int hero_exp;
	public int lord_exp;
	public int ecoin_code;
	public int ecoin_count;
}

/// <summary>
/// What the coocoo box held: its kind, the thing (a hex code, for a thing with an id) and how many.
/// </summary>
public partial class CoocooBoxReward
{
	public string reward_code;
	public int reward_count;
}
