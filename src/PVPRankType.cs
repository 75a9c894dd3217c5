/// <summary>
/// Two ranking views numbered 0 and 1; Max is 2, their count.
/// </summary>
public enum PVPRankType
{
	WholeRanking,
	FriendRanking,
	Max
}
