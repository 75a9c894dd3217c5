using System.Collections.Generic;

// The guild raid: the raid list, its start and result (a dungeon run with the guild's members as
// mercenaries), the members' and guilds' ranks, the rewards and the key check.

#region Parts
/// <summary>
/// A guild member's raid rank (0-based as sent).
/// </summary>
public partial class GuildRaidMemberRankingList
{
	public long friend_idx;
	public int rank;
}

/// <summary>
/// A guild's raid rank (0-based as sent).
/// </summary>
public partial class GuildRankInfo
{
	public long guild_idx;
	public int rank;
}

/// <summary>
/// A guild rank as the rank lists carry it and GuildRaidRankManager keeps it. Partial: the raid
/// rank manager adds how it is made from a GuildRankInfo and updated, in its own file.
/// </summary>
public partial class GuildRaidGuildRankInfo : GuildRankInfo
{
	public GuildRaidGuildRankInfo()
	{
	}
}
#endregion

public partial class Packet_GET_MAIN_RAID_GUILD : PacketAuth
{
	public Packet_GET_MAIN_RAID_GUILD()
	{
		CMD = PACKET_CMD.GET_MAIN_RAID_GUILD;
	}
}

public partial class Result_GET_MAIN_RAID_GUILD : ResultPacket
{
}

public partial class Packet_GET_MY_RANK_LIST_GUILD : PacketAuth
{
	public Packet_GET_MY_RANK_LIST_GUILD()
	{
		CMD = PACKET_CMD.GET_MY_RANK_LIST_GUILD;
	}
}

public partial class Result_GET_MY_RANK_LIST_GUILD : ResultPacket
{
	public List<GuildRaidMemberRankingList> rank_list;
}

public partial class Packet_GET_RANK_LIST_GUILD : PacketAuth
{
	public int req_type;

	public Packet_GET_RANK_LIST_GUILD()
	{
		CMD = PACKET_CMD.GET_RANK_LIST_GUILD;
	}
}

/// <summary>
/// The guild ranks of a kind (req_type, a GuildRaidGuildRankType): this period's and the last.
/// </summary>
public partial class Result_GET_RANK_LIST_GUILD : ResultPacket
{
	public int req_type;
	public List<GuildRaidGuildRankInfo> rank_list;
	public List<GuildRaidGuildRankInfo> last_rank_list;
}

/// <summary>
/// Starts a raid run: the second step of a dungeon start, with a guild member as mercenary.
/// </summary>
public partial class Packet_REQ_START_GAME_GUILD : Packet_START_GAME_2ND
{
	public Packet_REQ_START_GAME_GUILD()
	{
		CMD = PACKET_CMD.REQ_START_GAME_GUILD;
	}
}

public partial class Result_REQ_START_GAME_GUILD : Result_START_GAME_2ND
{
	public int dungeon_key;
	public bool replay;
	public List<GuildRaidMemberRankingList> rank_list;
	public DailyCountInfo daily_count;
	public LordInfo lord_info;
	public List<ItemInfo> item_list;
	public int bonus_limit;
}

/// <summary>
/// A raid run's end; its reward is read as a GAME_RESULT.
/// </summary>
public partial class Packet_REQ_RESULT_GAME_GUILD : Packet_GAME_RESULT_BASE
{
	public int dungeon_key;
	public bool is_win;

	public Packet_REQ_RESULT_GAME_GUILD()
	{
		CMD = PACKET_CMD.REQ_RESULT_GAME_GUILD;
	}
}

public partial class Result_REQ_GAME_RESULT_GUILD : ResultPacket
{
}

public partial class Packet_REQ_RECEVE_REWARD_GUILDRAID : PacketAuth
{
	public Packet_REQ_RECEVE_REWARD_GUILDRAID()
	{
		CMD = PACKET_CMD.REQ_RECEVE_REWARD_GUILDRAID;
	}
}

/// <summary>
/// The raid rewards taken: the day (a DayOfWeek) and the lord's, the day's guild and the week's
/// guild rewards (reward codes; null when none).
/// </summary>
public partial class Result_REQ_RECEVE_REWARD_GUILDRAID : ResultPacket
{
	public int day_count;
	public string reward_lord;
	public string reward_daily;
	public string reward_guild;
}

public partial class Packet_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY : PacketAuth
{
	public Packet_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY()
	{
		CMD = PACKET_CMD.REQ_GUILDRAID_CHECK_DUNGEONKEY;
	}
}

public partial class Result_REQ_GUILD_RAID_CHECK_DUNGEONK_KEY : ResultPacket
{
	public List<GuildRaidMemberRankingList> rank_list;
}
