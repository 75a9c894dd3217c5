/*
 * Exercises the infinity dungeon commands: the monthly list, the two-step start, the rankings and
 * resending a saved result. StartInLobby writes a region of type InfinityDungeon and one dungeon
 * row in it before the network starts. It then puts the game in the lobby and records each
 * OnInfinityDungeonEvent type in events, which the tests poll. Three tests also set that row as
 * the current dungeon before sending.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class InfinityDungeonTests : NetworkTest
{
	/// <summary>
	/// Filled by the handler added in StartInLobby; the success flag each event carries is dropped.
	/// </summary>
	readonly List<InfinityDungeonEvent> events = new List<InfinityDungeonEvent>();

	NetworkManager StartInLobby()
	{
		WriteTable("regiondata", new object[] { new { _regionId = 0x600, _regionType = (int)RegionType.InfinityDungeon } });
		WriteTable("dungeondata", new object[] { new { _dgId = 0x600110, _regionId = 0x600, _dgNo = 1, _dgType = (int)DungeonType.InfinityNormalBoss } });
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		EventGenerator.instance.OnInfinityDungeonEvent += (type, ok) => events.Add(type);
		return network;
	}

	[Fact]
	public void TheMonthsListOverwritesTheScheduleAndStageTablesAndKeepsTheVersion()
	{
		// Two schedule rows for months 5 and 6 on the same dungeon, and a data row with an old
		// prefab, so the test can see which rows the reply changes.
		WriteTable("infinitydungeonschedule", new object[] { new { _stageMonth = 5, _dgId = 0x600110 }, new { _stageMonth = 6, _dgId = 0x600110 } });
		WriteTable("infinitydungeondata", new object[] { new { _stageId = 1, _mapPrefeb = "old" } });
		// stage_id "A1" is expected to be stored as 0xA1. Only the month 5 row matches the reply's
		// stage_month, so the month 6 row keeps stageId 0, and the first data row takes map_prefeb
		// "cave". system_infinity_update_idx 7 becomes the kept list version.
		Reply("GET_INFINITY_LIST", "{ \"yymm\": 2405, \"is_update\": true, \"system_infinity_update_idx\": 7, " +
			"\"system_infinity_stage\": [ { \"dg_code\": \"600110\", \"stage_month\": 5, \"stage_id\": \"A1\", \"end_turn\": 30, \"extra_level\": 2 } ], " +
			"\"system_infinity_data\": [ { \"stage_id\": \"B2\", \"map_prefeb\": \"cave\", \"mi_no\": 3 } ] }");
		var network = StartInLobby();

		network.SendInfinityDungeonList(-1, -1);

		Assert.True(RunUntil(() => events.Contains(InfinityDungeonEvent.UpdateInifnityData)));
		Assert.Equal(2405, DungeonInfinityManager.instance.yymm);
		Assert.Equal(7, DungeonInfinityManager.instance.infinityDungeonSystemListVersion);
		var may = InfinityDungeonScheduleManager.instance.data[0];
		Assert.Equal(new[] { 0xA1, 30, 2 }, new[] { may.stageId, may.endTurn, may.extraLevel });
		Assert.Equal(0, InfinityDungeonScheduleManager.instance.data[1].stageId);
		Assert.Equal("cave", InfinityDungeonDataManager.instance.data[0].mapPrefeb);
	}

	[Fact]
	public void AStartOpensTheMercenaryPickerAndItsSecondStepEntersTheDungeonScene()
	{
		// The first step's reply gives the dungeon key. The second step's reply gives stamina and
		// is expected to enter the dungeon scene.
		Reply("INFINITY_START_GAME", "{ \"dungeon_key\": 77 }");
		Reply("INFINITY_START_GAME_2ND", "{ \"left_stamina\": 20 }");
		var network = StartInLobby();
		DungeonManager.instance.SetCurrentDungeon(0x600110);
		DungeonInfinityManager.instance.yymm = 2405;
		// Set false first, so the assertion after the second step shows that step set it true.
		DungeonInfinityManager.instance.canEtnerNextDungeon = false;

		network.SendInfinityDungeonStartGame(0x600110, true);

		Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.InventoryCreatureSmall)));
		Assert.Equal(77, LordUserManager.instance.lordUser.dungeonKey);
		// The dungeon code goes as the text "600110" with key 77 from the first reply. The packet
		// sent is expected to carry the yymm set on the manager above.
		network.SendInfinityDungeonStartGame2nd("600110", 77, -1);

		Assert.True(RunUntil(() => GameApp.instance.gameSceneType == GameApp.GameSceneType.Dungeon));
		Assert.True(DungeonInfinityManager.instance.canEtnerNextDungeon);
		Assert.Equal(2405, (int)server.ReceivedPackets().Last()["yymm"]);
	}

	[Fact]
	public void AStartInAnotherMonthBlocksEntryWithoutAMessage()
	{
		// This ERROR reply is expected to raise EnterPreventByNotUpdate, with no error message and
		// no creature window opened.
		Reply("INFINITY_START_GAME", "{ \"ERROR\": 601 }");
		var network = StartInLobby();
		DungeonManager.instance.SetCurrentDungeon(0x600110);

		network.SendInfinityDungeonStartGame(0x600110, true);

		Assert.True(RunUntil(() => events.Contains(InfinityDungeonEvent.EnterPreventByNotUpdate)));
		// A few extra frames give any message box time to appear before checking that none did.
		Frames(3);
		Assert.DoesNotContain("ERROR_INFINITY_NOT_MATCH_MONTH", Touchscreen.Describe());
		Assert.False(GUIManager.instance.IsOpen(WindowType.InventoryCreatureSmall));
	}

	[Fact]
	public void TheRankingPageAndTheLordsRankComeInShownFromOne()
	{
		// Friend 8 with rank 0 is expected as rank 1 and friend 9 with rank 1 as rank 2; the
		// lord's own rank 4 is expected as 5.
		Reply("INFINITY_RANK_LIST", "{ \"req_type\": 1, \"rank_user_list\": [ { \"friend_idx\": 9, \"rank\": 1 }, { \"friend_idx\": 8, \"rank\": 0 } ] }");
		Reply("INFINITY_GET_MY_RANK", "{ \"rank\": 4 }");
		var network = StartInLobby();
		// The ranking rows are expected to be stored under this level type, read back below with
		// Hard.
		DungeonInfinityManager.instance.currentInfinityLevelType = DungeonInfinityLevelType.Hard;

		network.SendInfinityDungeonRankingRequest();
		network.SendInfinityDungeonMyRankingRequest();

		Assert.True(RunUntil(() => events.Contains(InfinityDungeonEvent.RankingRequest) && events.Contains(InfinityDungeonEvent.ReceiveMyRank)));
		Assert.Equal(1, DungeonInfinityRankingManager.instance.GetUserRankInfo(DungeonInfinityLevelType.Hard, 8).rank);
		Assert.Equal(2, DungeonInfinityRankingManager.instance.GetUserRankInfo(DungeonInfinityLevelType.Hard, 9).rank);
		Assert.Equal(5, DungeonInfinityManager.instance.infinityMyRank);
		// The first packet received is the ranking request, sent with req_type 1.
		Assert.Equal(1, (int)server.ReceivedPackets()[0]["req_type"]);
	}

	[Fact]
	public void AWonResultResentFromTheSavedCopyRecordsTheClearAndAPastMonthStopsTheNextStage()
	{
		// dungeon_yymm and server_yymm differ, which is expected to stop entry to the next stage
		// while the clear is still recorded.
		Reply("INFINITY_RESULT_GAME", "{ \"dungeon_yymm\": 2404, \"server_yymm\": 2405 }");
		var network = StartInLobby();
		DungeonManager.instance.SetCurrentDungeon(0x600110);
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Dungeon;
		GUIManager.instance.OpenWindow(WindowType.GameOver);
		GUIManager.instance.GetWindow<GameOverGUI>(WindowType.GameOver).isExpectRefreshPacket = true;
		// A won result is saved under Global.tagSave; once its reply is handled, the save is
		// expected to be gone.
		ES2.Save(UtilFunc.JsonSerialize(new Packet_INFINITY_RESULT_GAME { yymm = 2404, dg_code = "600110", dungeon_key = 5, is_win = 1 }), Global.tagSave);

		// The call's only argument is a message box answer, so the resent result must come from
		// the saved copy.
		network.FallbackSendReqInfinityDungeonResult(default(MessageBoxResult));

		Assert.True(RunUntil(() => DungeonInfinityManager.instance.GetDungeonClear(0x600110) != null));
		Assert.False(DungeonInfinityManager.instance.canEtnerNextDungeon);
		Assert.False(ES2.Exists(Global.tagSave));
	}
}
