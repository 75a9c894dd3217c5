/*
 * Drives the tutorial manager's server exchanges against the test server. Each test queues a reply
 * with Reply, starts the network in the lobby, makes the request, then waits with RunUntil for the
 * cleared state that the reply should leave. The tests cover three cases: the bulk cleared list,
 * one confirmed step, and a step sent again after a network error.
 */
using Xunit;

public class TutorialStepTests : NetworkTest
{
	/// <summary>
	/// Starts the network first, then marks the game as being in the lobby, the scene these
	/// tutorial requests are made from.
	/// </summary>
	NetworkManager StartInLobby()
	{
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		return network;
	}

	[Fact]
	public void TheClearedListMarksEachTutorialCleared()
	{
		Reply("GET_CLEAR_TUTORIAL", "{ \"clear_tutorials\": [ \"1010\", \"1340\" ] }");
		var network = StartInLobby();

		network.SendTutorialGetClear();

		Assert.True(RunUntil(() => TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.GuildOpenMenu)));
		Assert.True(TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Equipment));
		Assert.False(TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Potential));
	}

	[Fact]
	public void AStepTheServerConfirmsIsClearedAndNoLongerKeptForResending()
	{
		Reply("CLEAR_TUTORIAL", "{ }");
		var network = StartInLobby();

		Assert.True(TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.Setequipgear));
		// While no reply has come, the request is kept so that it can be resent.
		Assert.True(network.IsResendPacket("CLEAR_TUTORIAL"));

		Assert.True(RunUntil(() => TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.Equipment)));
		Assert.False(TutorialManager.instance.IsWaitServerRequest);
		Assert.NotNull(TutorialManager.instance.serverReward);
		Assert.False(network.IsResendPacket("CLEAR_TUTORIAL"));
		// The Setequipgear step goes out as code 1010, the same code that marks the Equipment
		// tutorial cleared in the list test.
		Assert.Equal("1010", server.ReceivedPackets()[0]["tutorial_code"].ToString());
	}

	[Fact]
	public void AStepTheNetworkLostIsSentOnceMoreOnConfirm()
	{
		WriteData("Resources/StringTable/English.json", "{ \"ErrorCodes.ERROR_NOT_CONNECTED_NETWORK\": \"No network.\" }");
		Reply("CLEAR_TUTORIAL", "{ \"ERROR\": 9002 }");
		StartInLobby();
		TutorialManager.instance.SendServerRequestTutorial(TutorialFileList.Heroexpcompose);
		Assert.True(RunUntil(() => Touchscreen.Describe().Contains("No network.")));

		Reply("CLEAR_TUTORIAL", "{ }");
		Type("OK");

		Assert.True(RunUntil(() => TutorialManager.instance.IsGetTutorialClear(TutorialNumbering.ComposeExp)));
		Frames(5);
		// The failed request and the one resent after OK make two packets; the extra frames give
		// any further resend time to show up.
		Assert.Equal(2, server.ReceivedPackets().Length);
	}
}
