/*
 * Exercises the friend commands from the lobby. Each test writes the server's reply for a command,
 * starts the network and sends the command. It then polls with RunUntil until the friend, request
 * or visit state reflects that reply. Lobby starts the network and then switches the scene to the
 * lobby before any command is sent.
 */
using Xunit;

public class FriendNetworkTests : NetworkTest
{
	NetworkManager Lobby()
	{
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		return network;
	}

	[Fact]
	public void TheFriendListIsRebuiltFromTheReply()
	{
		// Both rows carry friend_idx 77, and the test expects them to collapse into one Game
		// friend that keeps the first row's nickname, which the second row lacks.
		Reply("GET_FRIEND_LIST", "{ \"friend_lists\": [ { \"list_idx\": 1, \"friend_idx\": 77, \"friend_nick\": \"Kim\", \"lord_level\": 12 }, { \"list_idx\": 2, \"friend_idx\": 77 } ] }");
		var network = Lobby();

		network.SendGetFriendList();

		Assert.True(RunUntil(() => FriendManager.instance.GetCount(FriendType.Game) == 1));
		Assert.Equal("Kim", FriendManager.instance.GetFriend(FriendType.Game, 77).nickName);
	}

	[Fact]
	public void ARequestInTheListBecomesAFriendWhenAccepted()
	{
		Reply("GET_FRIEND_REQ_LIST", "{ \"friend_req_lists\": [ { \"list_idx\": 5, \"friend_idx\": 78, \"friend_nick\": \"Lee\" } ] }");
		Reply("ACCEPT_FRIEND", "{ \"friend_data\": { \"list_idx\": 6, \"friend_idx\": 78, \"friend_nick\": \"Lee\" } }");
		var network = Lobby();

		network.SendGetFriendReqList();
		Assert.True(RunUntil(() => FriendManager.instance.GetCount(FriendType.MakeFriend) == 1));

		// The arguments are the request's list_idx 5 and friend_idx 78 from the request list
		// above; once accepted, 78 is expected among Game friends and the request list is expected
		// to be empty.
		network.SendAcceptFriend(5, 78, true);
		Assert.True(RunUntil(() => FriendManager.instance.GetFriend(FriendType.Game, 78) != null));
		Assert.Equal(0, FriendManager.instance.GetCount(FriendType.MakeFriend));
	}

	[Fact]
	public void ARequestGoneFromTheServerIsDroppedWhenAccepted()
	{
		Reply("GET_FRIEND_REQ_LIST", "{ \"friend_req_lists\": [ { \"list_idx\": 5, \"friend_idx\": 78, \"friend_nick\": \"Lee\" } ] }");
		// With an ERROR reply the request is still expected to leave the request list, and no Game
		// friend is added for 78.
		Reply("ACCEPT_FRIEND", "{ \"ERROR\": 301 }");
		var network = Lobby();
		network.SendGetFriendReqList();
		Assert.True(RunUntil(() => FriendManager.instance.GetCount(FriendType.MakeFriend) == 1));

		network.SendAcceptFriend(5, 78, true);

		Assert.True(RunUntil(() => FriendManager.instance.GetCount(FriendType.MakeFriend) == 0));
		Assert.Null(FriendManager.instance.GetFriend(FriendType.Game, 78));
	}

	[Fact]
	public void VisitingALordLoadsHisCampAndGuild()
	{
		Reply("VISIT_FRIEND", "{ \"f_lord_info\": { \"lord_idx\": 77, \"lord_level\": 30 }, \"creatures\": [ { \"crs_code\": \"1231\", \"crs_level\": 9 } ], \"attack_teams\": [ \"1231\" ] }");
		Reply("GET_FRIEND_GUILD_INFO", "{ \"guild_info\": { \"guild_idx\": 9, \"guild_name\": \"Owls\" } }");
		Lobby();

		// Only the lord id 77 is given. The visit reply is expected to fill the lord, creature and
		// attack team data, so the first attack team member resolves to creature 1231 at level 9.
		// No visit is expected to stay reserved afterwards.
		VisitManager.instance.VisitUnknownUser(WindowType.FriendInfo, VisitMode.Friend, 77);

		Assert.True(RunUntil(() => GUIManager.instance.visitMode == VisitMode.Friend));
		Assert.Equal(77, GUIManager.instance.visitLordId);
		Assert.Equal(30, LordUserManager.instance.lordData.lordLevel);
		Assert.Equal(9, InventoryCreatureManager.instance.GetItem(AttackTeamManager.instance.GetMember(0, 0)).level);
		Assert.Equal(VisitMode.None, GUIManager.instance.visitReserveMode);
	}
}
