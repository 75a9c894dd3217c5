/*
 * Checks the dimension break requests: hero health from the heroes list, matching a stage again on
 * entering the dungeon list, and sending a stage result, including a resend after the network was
 * lost. StartInLobby writes one dimension region with two dungeons and collects every
 * DimensionBreakNetworkEvent type into events for the waits.
 */
using System.Collections.Generic;
using Xunit;

public class DimensionBreakTests : NetworkTest
{
	readonly List<DimensionBreakNetworkEventType> events = new List<DimensionBreakNetworkEventType>();

	NetworkManager StartInLobby()
	{
		WriteTable("regiondata", new object[] { new { _regionId = 0x500, _regionType = (int)RegionType.Dimension } });
		WriteTable("dungeondata", new object[] { new { _dgId = 0x500110, _regionId = 0x500, _dgNo = 1 }, new { _dgId = 0x500120, _regionId = 0x500, _dgNo = 2 } });
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		EventGenerator.instance.OnDimensionBreakNetworkEvent += (type, error) => events.Add(type);
		return network;
	}

	[Fact]
	public void TheHeroesStatsGiveEachOwnedHeroItsDimensionHealth()
	{
		// Hero 99 is not in the inventory; only hero 7's health of 420 is checked.
		Reply("GET_MY_HEROES", "{ \"my_heroes\": [ { \"crs_idx\": 7, \"now_hp\": 420 }, { \"crs_idx\": 99, \"now_hp\": 1 } ] }");
		var network = StartInLobby();
		InventoryCreatureManager.instance.AddItem(new InventoryCreatureData(new CreatureInfo { crs_idx = 7, crs_code = "110251" }));

		network.SendGetDimensionStatInfo();

		Assert.True(RunUntil(() => InventoryCreatureManager.instance.GetItem(7L).dimensionHp == 420));
	}

	[Fact]
	public void EnteringTheListMatchesTheStageAgainWhenTheDeviceDoesNotKnowTheFightUnderWay()
	{
		Reply("REQ_STAGE_MATCHING", "{ \"stage\": 1, \"dg_code\": \"500110\", \"is_clear\": 0, \"is_continue\": true, \"combo_win\": 2, \"rematching_count\": 1 }");
		StartInLobby();

		DimensionBreakManager.instance.OnEnterDungeonList(DimensionBreakManager.DimensionRegionId);

		Assert.True(RunUntil(() => events.Contains(DimensionBreakNetworkEventType.RecvPartyView)));
		var sent = server.ReceivedPackets();
		Assert.Equal(2, sent.Length);
		// The first matching request goes out with is_mandatory false, and the second, sent after
		// the is_continue reply, with is_mandatory true.
		Assert.Equal(new[] { "500110", "False", "True" }, new[] { sent[0]["dg_code"].ToString(), sent[0]["is_mandatory"].ToString(), sent[1]["is_mandatory"].ToString() });
		Assert.True(DimensionBreakManager.instance.GetDimensionStageInfo(1).isContinue);
		// The InputBreaker window must stay closed during this second match.
		Assert.False(GUIManager.instance.GetWindow(WindowType.InputBreaker).isOpened);
	}

	/// <summary>
	/// Marks stage 1 as in progress, opens the game over window in the dungeon scene expecting a
	/// refresh, and sends a result for key 4321 with an opponent force of 1500.5.
	/// </summary>
	void EndFight(NetworkManager network)
	{
		DimensionBreakManager.instance.SetDimensionStageInfo(new Result_REQ_STAGE_MATCHING { stage = 1, dg_code = "500110" }, true);
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Dungeon;
		GUIManager.instance.OpenWindow(WindowType.GameOver);
		GUIManager.instance.GetWindow<GameOverGUI>(WindowType.GameOver).isExpectRefreshPacket = true;
		network.SendReqDimensionGameResult(0x500110, 4321, 0, true, 1, 1500.5f, new List<HeroesInfo>(), 0, null);
	}

	[Fact]
	public void AWonStagesResultClearsItAndGivesTheLordItsGold()
	{
		Reply("REQ_STAGE_RESULT", "{ \"lord_info\": { \"gold\": 750 } }");
		var network = StartInLobby();

		EndFight(network);

		Assert.True(RunUntil(() => DimensionBreakManager.instance.GetDimensionStageInfo(1).isClear));
		Assert.False(DimensionBreakManager.instance.GetDimensionStageInfo(1).isContinue);
		Assert.Equal(750, LordUserManager.instance.lordUser.gold);
		// The float 1500.5 given in EndFight is read back from the packet as the int 1500.
		Assert.Equal(1500, (int)server.ReceivedPackets()[0]["opp_combat_force"]);
	}

	[Fact]
	public void AResultTheNetworkLostIsSentAgainFromTheSavedCopyOnConfirm()
	{
		WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_NOT_CONNECTED_NETWORK\": \"No network.\" }");
		// The reply carries error 9002, and the test expects the ERROR_NOT_CONNECTED_NETWORK text
		// written above to appear while the stage stays uncleared.
		Reply("REQ_STAGE_RESULT", "{ \"ERROR\": 9002 }");
		var network = StartInLobby();
		EndFight(network);
		Assert.True(RunUntil(() => Touchscreen.Describe().Contains("No network.")));
		Assert.False(DimensionBreakManager.instance.GetDimensionStageInfo(1).isClear);

		// The reply is swapped before OK is typed, so the resend gets an empty success answer.
		Reply("REQ_STAGE_RESULT", "{ }");
		Type("OK");

		Assert.True(RunUntil(() => DimensionBreakManager.instance.GetDimensionStageInfo(1).isClear));
		// The second packet is the resent result, carrying the same dungeon key 4321.
		Assert.Equal(4321, (int)server.ReceivedPackets()[1]["dungeon_key"]);
	}
}
