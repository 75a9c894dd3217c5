/// <summary>
/// Four tab pages numbered 0 to 3; Max is 4, their count.
/// </summary>
public enum PVPTabPageType
{
	Matching,
	Ranking,
	Reward,
	BattleHistory,
	Max
}
