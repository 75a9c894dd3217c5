using System;
using System.Collections.Generic;
using Xunit;

public class PVPTests : GameTest
{
	[Fact]
	public void RankingPagesMergeIntoOneOrderedList()
	{
		var ranks = PVPUserRankManager.instance;
		// As OnGetPVPWholeRanking does with each page: a lord already listed is updated.
		foreach (var page in new[] { new[] { (1L, 2), (2L, 1) }, new[] { (1L, 3), (3L, 2) } })
		{
			foreach (var (lord, rank) in page)
			{
				var entry = new RankingList { lord_idx = lord, ranking_num = rank };
				var info = ranks.GetUserRankInfo(PVPRankType.WholeRanking, lord);
				if (info != null) info.Update(entry);
				else ranks.AddUserRankInfo(PVPRankType.WholeRanking, new PVPUserRankInfo(entry));
			}
			ranks.SortAndSCR(PVPRankType.WholeRanking);
		}

		Assert.Equal(new[] { 2L, 3L, 1L }, ranks.GetUserRankInfos(PVPRankType.WholeRanking).ConvertAll(e => e.lordID));
		Assert.Null(ranks.GetUserRankInfo(PVPRankType.FriendRanking, 1));
	}

	[Fact]
	public void TheFightKeepsTheStandingBeforeItAndTheOpponent()
	{
		var pvp = PVPManager.instance;
		pvp.SetMyRankInfoWithPVPStaminaInfo(new Result_GET_MY_RANKING_INFO_PVP { my_rank = 10, pvp_point = 500, season = 4, stamina = 2, max_stamina = 5 });
		pvp.SetMyMatchingPVPTeams(new List<PVPMatchingInfo> { new PVPMatchingInfo { lord_idx = 77, pvp_point = 480 } });
		pvp.SetOppPVPTeam(pvp.myMatchingPVPTeams.Find(e => e.userId == 77));
		pvp.myPVPStaminaInfo.SetCurValue(1);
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
		pvp.myPVPTeam.playedTeamIndex = 1;
		Assert.Equal(new List<long> { 5, 6, 7, 8 }, pvp.myPVPTeam.GetCurrentTeamInstanceIdList());
		Assert.True(pvp.myPVPTeam.isValidTeamComposition);
	}

	[Fact]
	public void HistoryOfASeasonIsSortedByKindNewestFirst()
	{
		var history = PVPBattleHistoryManager.instance;
		var day = new DateTime(2024, 5, 1);
		history.AddBattleHistoryInfo(new PVPBattleHistoryInfo(new HistoryInfo { lord_idx = 1, is_offense = true, season = 4, reg_date = day }));
		history.AddBattleHistoryInfo(new PVPBattleHistoryInfo(new HistoryInfo { lord_idx = 2, is_offense = true, is_revenge = true, season = 4, reg_date = day.AddDays(1) }));
		history.AddBattleHistoryInfo(new PVPBattleHistoryInfo(new HistoryInfo { lord_idx = 3, season = 4, reg_date = day }));
		history.AddBattleHistoryInfo(new PVPBattleHistoryInfo(new HistoryInfo { lord_idx = 4, is_offense = true, season = 3, reg_date = day }));
		history.Sort();
		history.CategorizeDataByType(4);

		Assert.Equal(new[] { 2L, 1L }, history.GetBattleHistoryInfos(PVPBattleType.AllOffense).ConvertAll(e => e.lordID));
		Assert.Equal(new[] { 2L }, history.GetBattleHistoryInfos(PVPBattleType.OnlyRevengeOffense).ConvertAll(e => e.lordID));
		Assert.Equal(new[] { 3L }, history.GetBattleHistoryInfos(PVPBattleType.AllDefense).ConvertAll(e => e.lordID));
		Assert.Empty(history.GetBattleHistoryInfos(PVPBattleType.OnlyRevengeDefense));
	}
}
