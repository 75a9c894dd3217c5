using System;
using System.Collections.Generic;

// PVP: the lord's defence team, matching, the fight, its result, rankings, history and rewards.

#region Parts
/// <summary>
/// A lord in a PVP ranking: his rank (0-based as sent), honour points and the hero shown for him
/// with its costume and soul gears.
/// </summary>
public partial class RankingList
{
	public long lord_idx;
	public string nick_name;
	public int lord_level;
	public int ranking_num;
	public int pvp_point;
	public HonourInfo honour_info;
	public CostumeInfo costume_info;
	public List<SoulGearInfo> soulgear_info;
}

public partial class HonourInfo
{
	public long crs_idx;
	public string crs_code;
	public int crs_level;
	public int grade;
}

public partial class HistoryInfo
{
}

public partial class PVPMatchingInfo
{
}
#endregion

#region Teams, ranks, stamina
public partial class Packet_GET_ATTACK_TEAM_PVP : PacketAuth
{
	public Packet_GET_ATTACK_TEAM_PVP()
	{
		CMD = PACKET_CMD.GET_ATTACK_TEAM_PVP;
	}
}

/// <summary>
/// The lord's PVP team (hero ids by slot).
/// </summary>
public partial class Result_GET_ATTACK_TEAM_PVP : ResultPacket
{
	public long[] pvp_attack_teams;
}

public partial class Packet_REQ_REGISTER_PVP : PacketAuth
{
	public long[] pvp_attack_teams;
	public int combat_force;

	public Packet_REQ_REGISTER_PVP()
	{
		CMD = PACKET_CMD.REQ_REGISTER_PVP;
	}
}

public partial class Packet_GET_MY_RANKING_INFO_PVP : PacketAuth
{
	public Packet_GET_MY_RANKING_INFO_PVP()
	{
		CMD = PACKET_CMD.GET_MY_RANKING_INFO_PVP;
	}
}

/// <summary>
/// The lord's rank (0-based as sent) and PVP state, read by PVPManager.
/// </summary>
public partial class Result_GET_MY_RANKING_INFO_PVP : ResultPacket
{
	public int my_rank;
}

public partial class Packet_UPDATE_STAMINA_TIME_PVP : PacketAuth
{
	public Packet_UPDATE_STAMINA_TIME_PVP()
	{
		CMD = PACKET_CMD.UPDATE_STAMINA_TIME_PVP;
	}
}

public partial class Result_UPDATE_STAMINA_TIME_PVP : ResultPacket
{
}

public partial class Packet_GET_WHOLE_RANKING_PVP : PacketAuth
{
	public int rank_page;

	public Packet_GET_WHOLE_RANKING_PVP()
	{
		CMD = PACKET_CMD.GET_WHOLE_RANKING_PVP;
	}
}

public partial class Result_GET_WHOLE_RANKING_PVP : ResultPacket
{
	public List<RankingList> ranking_list;
}

public partial class Packet_GET_FRIEND_RANKING_INFO_PVP : PacketAuth
{
	public Packet_GET_FRIEND_RANKING_INFO_PVP()
	{
		CMD = PACKET_CMD.GET_FRIEND_RANKING_INFO_PVP;
	}
}

public partial class Result_GET_FRIEND_RANKING_INFO_PVP : ResultPacket
{
	public List<RankingList> friend_ranking_lists;
}

public partial class Packet_GET_MATCHING_HISTORY_PVP : PacketAuth
{
	public Packet_GET_MATCHING_HISTORY_PVP()
	{
		CMD = PACKET_CMD.GET_MATCHING_HISTORY_PVP;
	}
}

public partial class Result_GET_MATCHING_HISTORY_PVP : ResultPacket
{
	public List<HistoryInfo> history_list;
}

public partial class Packet_REQ_MY_REWARD_PVP : PacketAuth
{
	public Packet_REQ_MY_REWARD_PVP()
	{
		CMD = PACKET_CMD.REQ_MY_REWARD_PVP;
	}
}

public partial class Result_REQ_MY_REWARD_PVP : ResultPacket
{
}
#endregion

#region Matching and fight
/// <summary>
/// Asks for opponents; is_matching asks for a new set (the rematch).
/// </summary>
public partial class Packet_REQ_MATCHING_PVP : PacketAuth
{
	public bool is_matching;

	public Packet_REQ_MATCHING_PVP()
	{
		CMD = PACKET_CMD.REQ_MATCHING_PVP;
	}
}

/// <summary>
/// The opponents and when the last rematch was (1970-01-01 for never).
/// </summary>
public partial class Result_REQ_MATCHING_PVP : ResultPacket
{
	public DateTime rematch_time;
	public List<PVPMatchingInfo> pvp_matching_list;
}

public partial class Packet_REQ_START_PVP : PacketAuth
{
	/// <summary>
	/// The arena dungeon; the handler reads it for tracking (left empty by the sender).
	/// </summary>
	public string dg_code;
	public long opp_lord_idx;
	public bool is_revenge;
	public List<long> attack_team;

	public Packet_REQ_START_PVP()
	{
		CMD = PACKET_CMD.REQ_START_PVP;
	}
}

/// <summary>
/// The arena dungeon (hex; empty lets the client pick one), the revenge opponent, the PVP stamina
/// left, the dungeon key and whether a trace log is wanted.
/// </summary>
public partial class Result_REQ_START_PVP : ResultPacket
{
	public string dg_code;
	public PVPMatchingInfo revenge_lordinfo;
	public int left_stamina;
	public int dungeon_key;
	public bool replay;
}

public partial class Packet_REQ_RESULT_PVP : PacketAuth
{
	public string dg_code;
	public int dungeon_key;
	public bool is_win;
	public int score_bonus;
	public string replay_data;

	public Packet_REQ_RESULT_PVP()
	{
		CMD = PACKET_CMD.REQ_RESULT_PVP;
	}
}

public partial class Result_REQ_RESULT_PVP : ResultPacket
{
	public LordInfo lord_info;
	public int reward_stamina;
	public int reward_stamina_pvp;
	public ItemInfo items;
	public int my_rank;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_GET_VISIT_ATTACK_TEAM_PVP : PacketAuth
{
	public long req_lord_idx;

	public Packet_GET_VISIT_ATTACK_TEAM_PVP()
	{
		CMD = PACKET_CMD.GET_VISIT_ATTACK_TEAM_PVP;
	}
}

/// <summary>
/// A PVP lord visited: as VISIT_FRIEND, with his PVP team (hero codes in hex) for the teams.
/// </summary>
public partial class Result_GET_VISIT_ATTACK_TEAM_PVP : ResultPacket
{
	public LordInfo f_lord_info;
	public List<CreatureInfo> creatures;
	public List<EquipmentInfo_forFriend> equipments;
	public string[] pvp_attack_teams;
	public List<MasteryInfo> lord_mastery;
	public List<CostumeInfo_forFriend> costumes;
	public List<CostumeInfo_forFriend> all_costumes;
	public List<SoulGearInfo> soulgears;
	public List<SoulGearInfo> all_soulgears;
}
#endregion
