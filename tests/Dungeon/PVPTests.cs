/*
 * Drives PVPManager by hand through one fight: rank and stamina from a ranking reply, a matched
 * opponent, the fight result, then team composition. The result snapshot is compared against
 * myRankInfo, so myRankInfo must still hold the standing from before the fight.
 */
using System.Collections.Generic;
using Xunit;

public class PVPTests : GameTest
{
	[Fact]
	public void TheFightKeepsTheStandingBeforeItAndTheOpponent()
	{
		var pvp = PVPManager.instance;
		pvp.SetMyRankInfoWithPVPStaminaInfo(new Result_GET_MY_RANKING_INFO_PVP { my_rank = 10, pvp_point = 500, season = 4, stamina = 2, max_stamina = 5 });
		pvp.SetMyMatchingPVPTeams(new List<PVPMatchingInfo> { new PVPMatchingInfo { lord_idx = 77, pvp_point = 480 } });
		pvp.SetOppPVPTeam(pvp.myMatchingPVPTeams.Find(e => e.userId == 77));
		pvp.myPVPStaminaInfo.SetCurValue(1);
		// Honour goes from 500 to 520, a gain of 20. The result reply has no season, yet season 4
		// is expected, so it carries over from the earlier rank info.
		pvp.CalculateAndCacheResultRankInfo(true, new Result_REQ_RESULT_PVP { my_rank = 8, pvp_point = 520 });

		Assert.Equal(20, pvp.resultRankInfo.honourPoint - pvp.myRankInfo.honourPoint);
		Assert.Equal(new[] { 8, 4 }, new[] { pvp.resultRankInfo.rank, pvp.resultRankInfo.season });
		Assert.False(pvp.isRevengeBattle);
		Assert.Equal(480, pvp.oppPVPTeam.honourPoint);
		pvp.myPVPStaminaInfo.ChargeToMax();
		Assert.Equal(5, pvp.myPVPStaminaInfo.curValue);

		// A team fights only when all four slots of the team played are filled.
		pvp.SetMyPVPTeam(new long[] { 1, 2, 3, -1, 5, 6, 7, 8 });
		Assert.False(pvp.myPVPTeam.isValidTeamComposition);
		// Index 1 selects the second group of four, ids 5 to 8, which has no -1 gap.
		pvp.myPVPTeam.playedTeamIndex = 1;
		Assert.Equal(new List<long> { 5, 6, 7, 8 }, pvp.myPVPTeam.GetCurrentTeamInstanceIdList());
		Assert.True(pvp.myPVPTeam.isValidTeamComposition);
	}
}
