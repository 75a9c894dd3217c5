/*
 * Exercises guild commands from the lobby: building, joining, notices, attendance, raids and raid
 * rankings. Each test writes replies, sends through the NetworkManager and polls until the guild
 * managers, events or windows show the reply's effect. Lobby also sets the lord's id to 42, which
 * the guild replies name as master and member. RaidDungeon writes a dungeon and region table so
 * that the current dungeon lies in a GuildRaid region before a raid start or result is sent.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class GuildNetworkTests : NetworkTest
{
	NetworkManager Lobby()
	{
		var network = StartNetwork();
		GameApp.instance.gameSceneType = GameApp.GameSceneType.Lobby;
		LordUserManager.instance.lordData.lordID = 42;
		return network;
	}

	[Fact]
	public void BuildingAGuildPaysItsGoldAndMakesTheLordItsMaster()
	{
		// master_lord_idx is 42, the lord id set in Lobby, and the lord is expected to become the
		// guild's Master.
		Reply("GET_MY_GUILD_INFO", "{ \"guild_info\": { \"guild_idx\": 9, \"guild_name\": \"Owls\", \"master_lord_idx\": 42 }, \"guild_member\": [ { \"lord_idx\": 42 } ] }");
		var network = Lobby();
		LordUserManager.instance.UpdateServerData(new LordInfo { gold = 500 });
		// Gold 500 less the required 100 leaves the 400 asserted below.
		GuildSystemManager.instance.guildBuildData.requireGold = 100;

		network.SendBuildGuild("Owls");

		Assert.True(RunUntil(() => GuildSystemManager.instance.guildUserType == GuildUserType.Master));
		Assert.Equal(9, GuildSystemManager.instance.guildID);
		Assert.Equal(400, LordUserManager.instance.lordUser.gold);
	}

	[Fact]
	public void AJoinRequestNamesTheGuildAndTheMastersAcceptTellsTheGuild()
	{
		var network = Lobby();
		var accepted = new List<GuildEvent>();
		EventGenerator.instance.OnGuildNoticeEvent += (e, data) => accepted.Add(e);

		// No REQ_JOIN_GUILD reply is written here. The test checks the guild_idx 9 in the packet
		// the server received, and the GuildMasterAccept event raised by accepting lord 43.
		network.SendGuildJoin(9);
		network.SendGuildMasterRequestManage(43, GuildManageType.Accept);

		Assert.True(RunUntil(() => accepted.Contains(GuildEvent.GuildMasterAccept)));
		// The JSON number is cast to long before comparing, hence 9L.
		Assert.Equal(9L, (long)server.ReceivedPackets().First(p => (string)p["CMD"] == "REQ_JOIN_GUILD")["guild_idx"]);
	}

	[Fact]
	public void ARefusedJoinTellsTheGuildScreensWhy()
	{
		// The test expects this ERROR code to reach OnGuildRequstErrorProcess as
		// ERROR_GUILD_ALREADY_JOINED.
		Reply("REQ_JOIN_GUILD", "{ \"ERROR\": 902 }");
		var network = Lobby();
		var error = ErrorCodes.SUCCESS;
		EventGenerator.instance.OnGuildRequstErrorProcess += e => error = e;

		network.SendGuildJoin(9);

		Assert.True(RunUntil(() => error == ErrorCodes.ERROR_GUILD_ALREADY_JOINED));
	}

	[Fact]
	public void ANoticeEditIsToldAndAKeptIntroductionFollowsIt()
	{
		var network = Lobby();
		var messages = new List<string>();
		EventGenerator.instance.OnGuildNotice += (type, text) => messages.Add(type + ":" + text);
		// A pending introduction is set before the notice edit. The reply is expected to send it
		// as a second notice after the edited one and then clear it to null.
		GuildSystemManager.instance.tempIntroMessage = "Welcome";

		network.SendModifyMessageGuild(42, 5, "Raid at nine");

		Assert.True(RunUntil(() => messages.Count == 2));
		Assert.Equal(new[] { "NoticeMessage:Raid at nine", "IntroMessage:Welcome" }, messages);
		Assert.Null(GuildSystemManager.instance.tempIntroMessage);
	}

	[Fact]
	public void AttendanceKeepsTheRewardListChecksInAndRewards()
	{
		// Two empty reward rows suffice here; attendance_guild_time_idx 3 is what
		// GuildAttendanceDataManager.LoadData is expected to return once stored.
		Reply("GET_ATTENDANCE_GUILD_LIST", "{ \"is_update\": true, \"attendance_guild_time_idx\": 3, \"attendance_guild_list\": [ {}, {} ] }");
		var network = Lobby();
		bool checkedIn = false, rewarded = false;
		EventGenerator.instance.OnCheckCompletedAttendanceEvent += () => checkedIn = true;
		EventGenerator.instance.OnAttendaceRewradUpdateEvent += () => rewarded = true;

		// The three commands go out back to back, and the condition waits for all of their effects
		// together rather than each in turn.
		network.SendGetGuildAttendanceCount(true);
		network.SendCheckGuildAttendance();
		network.SendGuildAttendanceReward();

		Assert.True(RunUntil(() => checkedIn && rewarded && GuildAttendanceDataManager.LoadData() == 3));
	}

	[Fact]
	public void TheAttendanceRewardListOpensWithItsRowsAndCloses()
	{
		// Each row becomes a label line "attend_count: reward xreward_count", with reward_type 0
		// shown as Gold and 1 as RedRuby, giving the text asserted below.
		Reply("GET_ATTENDANCE_GUILD_LIST", "{ \"is_update\": true, \"attendance_guild_time_idx\": 3, \"attendance_guild_list\": [ " +
			"{ \"attend_count\": 5, \"reward_type\": 0, \"reward_count\": 100 }, { \"attend_count\": 10, \"reward_type\": 1, \"reward_count\": 2 } ] }");
		var network = Lobby();

		network.SendGetGuildAttendanceCount(true);

		Assert.True(RunUntil(() => GUIManager.instance.IsOpen(WindowType.GuildAttendRewardPopupUI)));
		Assert.Contains("label: 5: Gold x100\n10: RedRuby x2", Touchscreen.Describe());
		// Type presses the popup's Close button; the window is expected closed straight away,
		// since no polling follows.
		Type("Close");
		Assert.False(GUIManager.instance.IsOpen(WindowType.GuildAttendRewardPopupUI));
	}

	void RaidDungeon()
	{
		// The dungeon's _regionId matches the region row below, whose type is GuildRaid.
		WriteTable("dungeondata", new[] { new { _dgId = 0xA00001, _regionId = 0xA00, _dgNo = 1, _dgName = "Raid", _dgType = 30 } });
		WriteTable("regiondata", new[] { new { _regionId = 0xA00, _regionType = (int)RegionType.GuildRaid } });
		DungeonManager.instance.SetCurrentDungeon(0xA00001);
	}

	[Fact]
	public void TheRaidListOpensTheRaidScreen()
	{
		var network = Lobby();
		var opened = false;
		// |= keeps opened true once OpenGuildRaidList has been seen, whatever events come after
		// it.
		EventGenerator.instance.OnGuildRaidEvent += e => opened |= e == GuildRaidEventType.OpenGuildRaidList;

		network.SendGetGuildRaidList();

		Assert.True(RunUntil(() => opened));
	}

	[Fact]
	public void ARaidStartsWithItsKeyScoreLimitAndTheMembersRanks()
	{
		// Member 43's rank 0 in rank_list is expected back as 1.
		Reply("REQ_START_GAME_GUILD", "{ \"dungeon_key\": 55, \"bonus_limit\": 9000, \"left_stamina\": 3, \"rank_list\": [ { \"friend_idx\": 43, \"rank\": 0, \"score\": 700 } ] }");
		var network = Lobby();
		RaidDungeon();

		network.SendStartGuildRaid(0xA00001, -1, 1200);

		Assert.True(RunUntil(() => GameApp.instance.gameSceneType == GameApp.GameSceneType.Dungeon));
		Assert.Equal(55, LordUserManager.instance.lordUser.dungeonKey);
		Assert.Equal(9000, BattleManager.instance.raidScoreManager.scoreLimit);
		Assert.Equal(1, GuildRaidRankManager.instance.GetGuildMemberRankInfo(43).rank);
	}

	[Fact]
	public void TheRaidResultAndItsRewardsAreTaken()
	{
		Reply("REQ_RESULT_GAME_GUILD", "{ \"lord_info\": { \"gold\": 800 } }");
		Reply("REQ_REWARD_RAID_GUILD", "{ \"day_count\": 2, \"reward_lord\": \"10001\" }");
		var network = Lobby();
		RaidDungeon();
		((GameOverGUI)GUIManager.instance.OpenAndReturnWindow(WindowType.GameOver)).isExpectRefreshPacket = true;
		// The point matches the score sent with the result below.
		BattleManager.instance.raidScoreManager.currentPoint = 4200;
		var rewarded = false;
		EventGenerator.instance.OnGuildRaidEvent += e => rewarded |= e == GuildRaidEventType.ReceiveRewardToday;

		// After the result reply, the lord's gold is expected to be 800 and the saved copy under
		// Global.tagSave deleted.
		network.SendGuildRaidResult(55, true, 0xA00001, 4200);
		Assert.True(RunUntil(() => LordUserManager.instance.lordUser.gold == 800));
		Assert.False(ES2.Exists(Global.tagSave));

		// The reward is a separate command; its reply is expected to fill rewardResult.dailyReward
		// and raise ReceiveRewardToday.
		network.SendRewardGuildRaid();
		Assert.True(RunUntil(() => rewarded));
		Assert.NotNull(GuildRaidManager.instance.rewardResult.dailyReward);
	}

	[Fact]
	public void RaidRanksCountFromOneForMembersAndGuilds()
	{
		// Member rank 0 is expected to be stored as 1.
		Reply("GET_MY_RANK_LIST_GUILD", "{ \"rank_list\": [ { \"friend_idx\": 43, \"rank\": 0, \"score\": 700 } ] }");
		Reply("GET_RANK_LIST_GUILD", "{ \"req_type\": 1, \"rank_list\": [ { \"guild_idx\": 9, \"rank\": 2, \"score\": 50 } ] }");
		var network = Lobby();

		network.SendGetGuildRaidMemberRanking();
		network.SendGetGuildRaidGuildRanking(GuildRaidGuildRankType.WeekGuildRank);

		Assert.True(RunUntil(() => GuildRaidRankManager.instance.GetGuildRankInfo(GuildRaidGuildRankType.WeekGuildRank, 9) != null));
		Assert.Equal(1, GuildRaidRankManager.instance.GetGuildMemberRankInfo(43).rank);
		Assert.Equal(1, GuildRaidRankManager.instance.GetGuildRankInfo(GuildRaidGuildRankType.WeekGuildRank, 9).rank);
	}
}
