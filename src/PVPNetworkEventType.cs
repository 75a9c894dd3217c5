/// <summary>
/// Outcomes come in pairs. Each Succeeded member is even and its Failed partner is one higher, for
/// example GetMatchingSucceeded 6 and GetMatchingFailed 7.
/// </summary>
public enum PVPNetworkEventType
{
	GetMyRankingInfoSucceeded,
	GetMyRankingInfoFailed,
	UpdatePVPStaminaSucceeded,
	UpdatePVPStaminaFailed,
	RegisterPVPTeamSucceeded,
	RegisterPVPTeamFailed,
	GetMatchingSucceeded,
	GetMatchingFailed,
	GetRankingSucceeded,
	GetRankingFailed,
	ChargePVPStaminaSucceeded,
	ChargePVPStaminaFailed,
	GetBattleHistorySucceeded,
	GetBattleHistoryFailed,
	GetMyRewardValidationSucceeded,
	GetMyRewardValidationFailed,
	GetMyRewardSucceeded,
	GetMyRewardFailed
}
