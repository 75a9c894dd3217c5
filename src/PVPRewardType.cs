/// <summary>
/// RankConst is 0, RankRate 1 and Join 2; Max is 3, their count.
/// </summary>
public enum PVPRewardType
{
	RankConst,
	RankRate,
	Join,
	Max
}
