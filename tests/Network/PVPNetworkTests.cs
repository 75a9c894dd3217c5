/*
 * Exercises the PVP commands from the lobby: loading and registering the team, matching, starting
 * a fight, sending its result and reading rankings. Each test writes replies and sends through the
 * NetworkManager. It then polls PVPManager or PVPUserRankManager until the reply's values appear.
 * Ranks the server sends from zero are expected one higher.
 */
using Xunit;

public class PVPNetworkTests : NetworkTest
{
	NetworkManager Lobby()
	{
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		return network;
	}

	[Fact]
	public void TheTeamComesAtLoginAndTheRegisteredOneReplacesIt()
	{
		// GetMember(3) reads the fourth id, which is 4.
		Reply("GET_ATTACK_TEAM_PVP", "{ \"pvp_attack_teams\": [ 1, 2, 3, 4 ] }");
		var network = Lobby();

		network.SendGetPVPTeam();
		Assert.True(RunUntil(() => PVPManager.instance.myPVPTeam.GetMember(3) == 4));

		// No reply is written for the register. The sent ids are expected to replace the team, so
		// member 0 becomes 5.
		network.SendReqRegisterPVP(new long[] { 5, 6, 7, 8 }, 0f);
		Assert.True(RunUntil(() => PVPManager.instance.myPVPTeam.GetMember(0) == 5));
	}

	[Fact]
	public void MatchingOffersOpponentsAndANeverUsedRematch()
	{
		// A rematch time long past is expected to leave a rematch available.
		Reply("REQ_MATCHING_PVP", "{ \"rematch_time\": \"1970-01-01T00:00:00\", \"pvp_matching_list\": [ { \"lord_idx\": 77, \"nick_name\": \"Kim\", \"pvp_point\": 480 } ] }");
		var network = Lobby();

		network.SendReqPVPMatching(false);

		Assert.True(RunUntil(() => PVPManager.instance.myMatchingPVPTeams.Count == 1));
		Assert.Equal("Kim", PVPManager.instance.myMatchingPVPTeams[0].nickName);
		Assert.True(PVPManager.instance.isRematchAvailable);
	}

	[Fact]
	public void TheStartFightsTheMatchedLordInTheArenaDungeon()
	{
		// A dungeon row for 0x900001, the id the reply's dg_code "900001" is expected to be read
		// as.
		WriteTable("dungeondata", new[] { new { _dgId = 0x900001, _regionId = 2304, _dgNo = 1, _dgName = "Arena" } });
		Reply("REQ_START_PVP", "{ \"dg_code\": \"900001\", \"left_stamina\": 4, \"dungeon_key\": 321 }");
		var network = Lobby();
		// The start is made against lord 77, so he is put in the matched list first; the opponent
		// team is expected to take his id.
		PVPManager.instance.SetMyMatchingPVPTeams(new System.Collections.Generic.List<PVPMatchingInfo> { new PVPMatchingInfo { lord_idx = 77 } });

		network.SendReqPVPStart(77, false);

		Assert.True(RunUntil(() => GameApp.instance.gameSceneType == GameApp.GameSceneType.Dungeon));
		Assert.Equal(77, PVPManager.instance.oppPVPTeam.userId);
		Assert.Equal(0x900001, DungeonManager.instance.curDungeonId);
		Assert.Equal(4, PVPManager.instance.myPVPStaminaInfo.curValue);
		Assert.Equal(321, LordUserManager.instance.lordUser.dungeonKey);
	}

	[Fact]
	public void TheResultGivesTheNewRankAndTheRewardWhileTheGameOverWaits()
	{
		// my_rank 7 is expected as rank 8, pvp_point as honourPoint and the lord's gold as 900,
		// with the dungeon key cleared.
		Reply("REQ_RESULT_PVP", "{ \"my_rank\": 7, \"pvp_point\": 520, \"lord_info\": { \"gold\": 900 } }");
		var network = Lobby();
		((GameOverGUI)GUIManager.instance.OpenAndReturnWindow(WindowType.GameOver)).isExpectRefreshPacket = true;
		// Set beforehand so the test can see it cleared to 0 by the result.
		LordUserManager.instance.lordUser.dungeonKey = 321;

		network.SendReqPVPResult(0x900001, 321, true, 0, null);

		Assert.True(RunUntil(() => PVPManager.instance.resultRankInfo.rank == 8));
		Assert.Equal(520, PVPManager.instance.resultRankInfo.honourPoint);
		Assert.Equal(900, LordUserManager.instance.lordUser.gold);
		Assert.Equal(0, LordUserManager.instance.lordUser.dungeonKey);
	}

	[Fact]
	public void ARejectedResultEndsTheFightWithoutReward()
	{
		// Same values as the success case, but with ERROR. The key is still cleared and
		// ReadyDungeonResultData raised. The gold is not applied, and the save under
		// Global.tagSave is gone.
		Reply("REQ_RESULT_PVP", "{ \"ERROR\": 103, \"my_rank\": 7, \"lord_info\": { \"gold\": 900 } }");
		var network = Lobby();
		((GameOverGUI)GUIManager.instance.OpenAndReturnWindow(WindowType.GameOver)).isExpectRefreshPacket = true;
		LordUserManager.instance.lordUser.dungeonKey = 321;
		var ready = false;
		EventGenerator.instance.OnDungeonEvent += e => ready |= e == DungeonEvent.ReadyDungeonResultData;

		network.SendReqPVPResult(0x900001, 321, true, 0, null);

		Assert.True(RunUntil(() => ready));
		Assert.Equal(0, LordUserManager.instance.lordUser.dungeonKey);
		Assert.NotEqual(900, LordUserManager.instance.lordUser.gold);
		Assert.False(ES2.Exists(Global.tagSave));
	}

	[Fact]
	public void RankingsCountFromOneForTheLordAndTheWholeList()
	{
		// my_rank 4 is expected as 5, and max_stamina as the stamina maximum.
		Reply("GET_MY_RANKING_INFO_PVP", "{ \"my_rank\": 4, \"pvp_point\": 610, \"season\": 3, \"stamina\": 2, \"max_stamina\": 5 }");
		Reply("GET_WHOLE_RANKING_PVP", "{ \"ranking_list\": [ { \"lord_idx\": 9, \"nick_name\": \"Top\", \"ranking_num\": 0 } ] }");
		var network = Lobby();

		network.SendGetMyPVPRankingInfo();
		Assert.True(RunUntil(() => PVPManager.instance.myRankInfo.rank == 5));
		Assert.Equal(5, PVPManager.instance.myPVPStaminaInfo.maxValue);

		network.SendGetPVPWholeRanking(0);
		// ?. lets the poll keep returning false while lord 9 is not yet stored, instead of
		// throwing; ranking_num 0 is expected as 1.
		Assert.True(RunUntil(() => PVPUserRankManager.instance.GetUserRankInfo(PVPRankType.WholeRanking, 9)?.rank == 1));
	}
}
