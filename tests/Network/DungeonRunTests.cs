/*
 * Checks the dungeon run requests: a start in two steps that enters the dungeon scene, a won
 * result that fills the inventory and the clear record, and a result that failed and is sent again
 * after confirming. StartInLobby writes one region and one dungeon costing 6 stamina and makes it
 * the current dungeon.
 */
using System.Linq;
using Xunit;

public class DungeonRunTests : NetworkTest
{
	NetworkManager StartInLobby(int dungeonId)
	{
		WriteTable("regiondata", new object[] { new { _regionId = 0x101, _regionType = 0 } });
		WriteTable("dungeondata", new object[] { new { _dgId = dungeonId, _regionId = 0x101, _dgNo = 1, _costStamina = 6 } });
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		DungeonManager.instance.SetCurrentDungeon(dungeonId);
		return network;
	}

	[Fact]
	public void AStoryDungeonStartsInTwoStepsAndEntersTheDungeonScene()
	{
		Reply("START_GAME", "{ \"dungeon_key\": 4321, \"replay\": true, \"recommend_list\": [] }");
		Reply("START_GAME_2ND", "{ \"left_stamina\": 34 }");
		var network = StartInLobby(0x101010);
		// Stamina starts at 40 of 50, and the reply's 34 is 40 less the table's cost of 6.
		LordUserManager.instance.lordUser.SetStamina(40, 50);

		network.SendStartGame(0x101010, true);

		Assert.True(RunUntil(() => GameApp.instance.gameSceneType == GameApp.GameSceneType.Dungeon));
		Assert.Equal(4321, LordUserManager.instance.lordUser.dungeonKey);
		Assert.Equal(34, LordUserManager.instance.lordUser.stamina);
		// The second step's packet carries the dungeon code in hex as "101010" and the key 4321
		// from the first reply.
		var second = server.ReceivedPackets().Last();
		Assert.Equal("START_GAME_2ND", second["CMD"].ToString());
		Assert.Equal("101010", second["dg_code"].ToString());
		Assert.Equal(4321, (int)second["dg_key"]);
	}

	[Fact]
	public void AWonRunsResultPutsTheLordsGoldTheDropsAndTheClearIntoTheInventory()
	{
		Reply("GAME_RESULT", "{ \"lord_info\": { \"lord_level\": 1, \"gold\": 900 }, " +
			"\"item_reward_result\": [ { \"item_idx\": 55, \"item_code\": \"A01\", \"item_count\": 3 } ], " +
			"\"first_clear_reward\": { \"is_first_clear\": true } }");
		var network = StartInLobby(0x101010);
		// The result is handled from the dungeon scene, with the game over window waiting for its
		// refresh.
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Dungeon;
		GUIManager.instance.OpenWindow(WindowType.GameOver);
		GUIManager.instance.GetWindow<GameOverGUI>(WindowType.GameOver).isExpectRefreshPacket = true;

		// Key 4321, a win, dungeon 0x101010 and 870 are sent, and 870 must come back as the clear
		// record's score.
		network.SendGameResult(4321, true, 0, 0x101010, 2, 870, 12, 0, null);

		Assert.True(RunUntil(() => InventoryItemManager.instance.GetItem(55L) != null));
		Assert.Equal(3, InventoryItemManager.instance.GetItem(55L).count);
		Assert.Equal(900, LordUserManager.instance.lordUser.gold);
		Assert.Equal(870, DungeonManager.instance.GetDungeonClear(0x101010).dungeonScore);
		// The dungeon key returns to 0 once the result is handled.
		Assert.Equal(0, LordUserManager.instance.lordUser.dungeonKey);
	}

	[Fact]
	public void AResultTheNetworkLostIsSentAgainFromTheSavedCopyOnConfirm()
	{
		WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_NOT_CONNECTED_NETWORK\": \"No network.\" }");
		Reply("GAME_RESULT", "{ \"ERROR\": 9002 }");
		var network = StartInLobby(0x101010);
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Dungeon;
		GUIManager.instance.OpenWindow(WindowType.GameOver);
		GUIManager.instance.GetWindow<GameOverGUI>(WindowType.GameOver).isExpectRefreshPacket = true;
		network.SendGameResult(4321, true, 0, 0x101010, 2, 870, 12, 0, null);
		Assert.True(RunUntil(() => Touchscreen.Describe().Contains("No network.")));
		// No clear record may exist while the result has failed.
		Assert.Null(DungeonManager.instance.GetDungeonClear(0x101010));

		Reply("GAME_RESULT", "{ \"lord_info\": { \"gold\": 900 } }");
		Type("OK");

		Assert.True(RunUntil(() => DungeonManager.instance.GetDungeonClear(0x101010) != null));
		// Exactly two packets must have gone out: the failed result and its resend from the saved
		// copy.
		Assert.Equal(2, server.ReceivedPackets().Length);
		Assert.Equal(4321, (int)server.ReceivedPackets()[1]["dungeon_key"]);
		Assert.Equal(870, DungeonManager.instance.GetDungeonClear(0x101010).dungeonScore);
	}
}
