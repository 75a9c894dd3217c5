/*
 * Builds the guild and guild-raid requests to the game server. Each method fills one packet and
 * hands it to _Send with the handler that will process its reply, then returns _Send's result.
 * Requests that share a packet type differ only in that handler. After a send that _Send reports
 * as successful, the attendance, attendance-reward and ranking requests also reset
 * PacketLockManager.waitingServerTime to 0.
 */
using UnityEngine;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
	#region Guild
	public bool SendBuildGuild(string guildName)
	{
		Packet_REQ_ESTABLISH_GUILD packet = new Packet_REQ_ESTABLISH_GUILD();
		packet.guild_name = guildName;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetNoMemberBuildGuild);
	}

	public bool SendGuildJoin(long guildIdx)
	{
		Packet_REQ_JOIN_GUILD packet = new Packet_REQ_JOIN_GUILD();
		packet.guild_idx = guildIdx;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetNoMemberGuildJoin);
	}

	/// <summary>
	/// The master accepts, refuses, eliminates or hands the guild over to the lord selectedLordIdx.
	/// </summary>
	public bool SendGuildMasterRequestManage(long selectedLordIdx, GuildManageType manageType)
	{
		Packet_REQ_MANAGE_GUILD packet = new Packet_REQ_MANAGE_GUILD();
		packet.selected_lord_idx = selectedLordIdx;
		packet.manage_idx = (int)manageType;
		return _Send(NetworkDefine.urlGameServer, packet, OnGetGuildMasterRequestManage);
	}

	/// <summary>
	/// The day before's attendance count: with isShowRewardList the reward list follows, else only the
	/// mark is set.
	/// </summary>
	public bool SendGetGuildAttendanceCount(bool isShowRewardList)
	{
		Packet_GET_REWARD_GUILD packet = new Packet_GET_REWARD_GUILD();
		// The same GET_REWARD_GUILD packet goes out either way; isShowRewardList only picks the
		// reply handler.
		if (isShowRewardList)
			return _Send(NetworkDefine.urlGameServer, packet, OnGetPreviousDayAttendanceCount);
		return _Send(NetworkDefine.urlGameServer, packet, OnGetPreviousDayNewMark);
	}

	public bool SendCheckGuildAttendance()
	{
		Packet_REQ_ATTEND_GUILD packet = new Packet_REQ_ATTEND_GUILD();
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetCheckGuldAttedance))
		{
			// This is reset only when _Send returns true; a refused send leaves the waiting time
			// as it was.
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}
		return false;
	}

	public bool SendGuildAttendanceReward()
	{
		Packet_REQ_REWARD_GUILD packet = new Packet_REQ_REWARD_GUILD();
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetGuildAttendanceReward))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}
		return false;
	}
	#endregion

	#region Guild raid
	public bool SendGetGuildRaidList()
	{
		Packet_GET_MAIN_RAID_GUILD packet = new Packet_GET_MAIN_RAID_GUILD();
		return _Send(NetworkDefine.urlGameServer, packet, OnGuildRaidList);
	}

	public bool SendStartGuildRaid(int dungeonID, long friendIdx, int teamCombatPower)
	{
		Packet_REQ_START_GAME_GUILD packet = new Packet_REQ_START_GAME_GUILD();
		// The dungeon id is sent as uppercase hex, so 255 becomes "FF".
		packet.dg_code = dungeonID.ToString("X");
		packet.friend_idx = friendIdx;
		packet.combat_force = teamCombatPower;
		// The attack team is the current team's list of instance ids at the moment of sending.
		packet.attack_team = AttackTeamManager.instance.GetCurrentTeamInstanceIdList();
		return _Send(NetworkDefine.urlGameServer, packet, OnStartGuildRaid);
	}

	/// <summary>
	/// The raid run's end with its score; saved under Global.tagSave as the other results are.
	/// </summary>
	public bool SendGuildRaidResult(int dungeonKey, bool isWin, int dungeonID, int score)
	{
		Packet_REQ_RESULT_GAME_GUILD packet = new Packet_REQ_RESULT_GAME_GUILD();
		packet.dungeon_key = dungeonKey;
		packet.is_win = isWin;
		// The dungeon id is written as lowercase hex here, so 255 becomes "ff".
		packet.clear_stage.dg_code = dungeonID.ToString("x");
		packet.clear_stage.score = score;

		bool sent = _Send(NetworkDefine.urlGameServer, packet, OnGameResultGuildRaid);
		// The serialized packet is saved after the send call, whether or not _Send succeeded.
		ES2.Save(UtilFunc.JsonSerialize(packet), Global.tagSave);
		return sent;
	}

	public bool SendRewardGuildRaid()
	{
		Packet_REQ_RECEVE_REWARD_GUILDRAID packet = new Packet_REQ_RECEVE_REWARD_GUILDRAID();
		return _Send(NetworkDefine.urlGameServer, packet, OnRewardGuildRaid);
	}

	public bool SendGetGuildRaidMemberRanking()
	{
		Packet_GET_MY_RANK_LIST_GUILD packet = new Packet_GET_MY_RANK_LIST_GUILD();
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetGuildRaidMemberRanking))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}
		return false;
	}

	public bool SendGetGuildRaidGuildRanking(GuildRaidGuildRankType rankType)
	{
		Packet_GET_RANK_LIST_GUILD packet = new Packet_GET_RANK_LIST_GUILD();
		// The rank type is sent as its enum's integer value.
		packet.req_type = (int)rankType;
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetGuildRaidGuildRanking))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}
		return false;
	}
	#endregion
}
