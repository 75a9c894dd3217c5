using System.Collections.Generic;

// Dungeon runs: the two-step start (START_GAME gives the dungeon key and recommended mercenaries,
// START_GAME_2ND the stamina, events and the hired mercenary), the result, the clear records, the
// key check that restores a run, and the infinity dungeon (its monthly stages, clears and ranks).
// Dungeon codes are hex table ids.

#region Parts
/// <summary>
/// A dungeon's clear record: clears so far, best score and its grade. ClearStageInfo(dungeonId)
/// makes the record of one dungeon.
/// </summary>
public partial class ClearStageInfo
{
	public string dg_code;
	public int clear_cnt;
	public int score;
	public int score_type;

	public ClearStageInfo()
	{
	}

	public ClearStageInfo(int dungeonId)
	{
		dg_code = dungeonId.ToString("X");
	}
}

public partial class GameRewardInfo
{
}

public partial class FirstClearReward_forResult
{
	public bool is_first_clear;
	public int reward_gold;
	public int reward_jewelry;
	public int reward_manastone;
	public int reward_lord_exp;
	public int recruit_type;
	public List<CreatureInfo> reward_creature;
	public List<EquipmentInfo> reward_equipment;
	public List<MonsterInfo> reward_monster;
	public List<ItemInfo> reward_item;
	/// <summary>
	/// The gacha (shop code, hex) given by mail.
	/// </summary>
	public string reward_gacha;
	public string reward_gacha_set;
	public List<GeneInfo> reward_gene;
}

public partial class CoocooBoxReward
{
	public ServerResourceType reward_type = ServerResourceType.None;
}

public partial class InfinityClear
{
	public int yymm;
	public string dg_code;
}

public partial class InfinityStage
{
	public string dg_code;
	public int stage_month;
	public string stage_id;
	public int end_turn;
	public int extra_level;
	public int extra_skill_level;
	public int monster_first_turn;
}

/// <summary>
/// A stage's data, copied by position into InfinityDungeonData.
/// </summary>
public partial class InfinityData
{
	public string stage_id;
	public string map_prefeb;
	public int mi_no;
}

/// <summary>
/// A lord's rank (0-based as sent) in the infinity dungeon.
/// </summary>
public partial class InfinityRankInfo
{
	public long friend_idx;
	public int rank;
}
#endregion

#region Start
public partial class Packet_START_GAME : PacketAuth
{
	public string dg_code;
	public bool req_recommend_friend;

	public Packet_START_GAME()
	{
		CMD = PACKET_CMD.START_GAME;
	}
}

public partial class Result_START_GAME : ResultPacket
{
	public int dungeon_key;
	/// <summary>
	/// The server wants the run's trace log sent with the result.
	/// </summary>
	public bool replay;
	public List<LordFriend> recommend_list;
}

/// <summary>
/// Starts the run with the team and the mercenary chosen (friend_idx -1 for none).
/// </summary>
public partial class Packet_START_GAME_2ND : PacketAuth
{
	public string dg_code;
	public int dg_key;
	public long friend_idx;
	public int combat_force;
	public List<long> attack_team;

	public Packet_START_GAME_2ND()
	{
		CMD = PACKET_CMD.START_GAME_2ND;
	}
}

public partial class Result_START_GAME_2ND : ResultPacket
{
	public int left_stamina;
	public EventTable event_table;
	public HiredInfo hired_info;
	public CostumeInfo_forFriend hired_costume;
	public List<CostumeInfo_forFriend> all_costumes;
	public List<EquipmentInfo_forFriend> hired_equips;
	public List<SoulGearInfo> hired_soulgears;
	public List<SoulGearInfo> all_soulgears;
	public GameRewardInfo game_reward;
	public bool is_win_box;
}

public partial class Packet_INFINITY_START_GAME : Packet_START_GAME
{
	public Packet_INFINITY_START_GAME()
	{
		CMD = PACKET_CMD.INFINITY_START_GAME;
	}
}

public partial class Result_INFINITY_START_GAME : Result_START_GAME
{
}

public partial class Packet_INFINITY_START_GAME_2ND : Packet_START_GAME_2ND
{
	public int yymm;

	public Packet_INFINITY_START_GAME_2ND()
	{
		CMD = PACKET_CMD.INFINITY_START_GAME_2ND;
	}
}

public partial class Result_INFINITY_START_GAME_2ND : Result_START_GAME_2ND
{
}
#endregion

#region Result
public partial class Packet_GAME_RESULT_BASE : PacketAuth
{
	public ClearStageInfo clear_stage = new ClearStageInfo();
}

/// <summary>
/// A run's end. A won run carries score_bonus (the anti-cheat score) and, when asked for, the trace
/// log (replay_data).
/// </summary>
public partial class Packet_GAME_RESULT : Packet_GAME_RESULT_BASE
{
	public int dungeon_key;
	public bool is_win;
	public int now_lord_gauge;
	public int kill_count;
	public int score_bonus;
	public string replay_data;

	public Packet_GAME_RESULT()
	{
		CMD = PACKET_CMD.GAME_RESULT;
	}
}

/// <summary>
/// An infinity dungeon run's end; is_win is 1 or 0 here, and dungeon_key is the key passed through
/// Well512.
/// </summary>
public partial class Packet_INFINITY_RESULT_GAME : Packet_GAME_RESULT_BASE
{
	public int yymm;
	public string dg_code;
	public int dungeon_key;
	public int is_win;
	public int now_lord_gauge;
	public int kill_count;
	public int score_bonus;
	public string replay_data;

	public Packet_INFINITY_RESULT_GAME()
	{
		CMD = PACKET_CMD.INFINITY_RESULT_GAME;
	}
}

public partial class Result_GAME_RESULT : ResultPacket
{
	public LordInfo lord_info;
	public int return_stamina;
	public List<GetCreatureExp> crs_exp_result;
	public List<DailyCountInfo> daily_count;
	public FirstClearReward_forResult first_clear_reward;
	public List<MonsterInfo> mon_reward_result;
	public List<EquipmentInfo> equip_reward_result;
	public List<EquipBook> equip_books;
	public List<ItemInfo> item_reward_result;
	public List<GeneInfo> gene_reward_result;
	public List<CreatureInfo> gene_reward_creature;
	public CoocooBoxReward coocoobox_reward;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
	public int dungeon_yymm;
	public int server_yymm;
}
#endregion

#region Clear records, key check
public partial class Packet_GET_CLEAR_STAGE : PacketAuth
{
	public Packet_GET_CLEAR_STAGE()
	{
		CMD = PACKET_CMD.GET_CLEAR_STAGE;
	}
}

public partial class Result_GET_CLEAR_STAGE : ResultPacket
{
	public List<ClearStageInfo> clear_stage_info;
}

public partial class Packet_CHECK_DUNGEON_KEY : PacketAuth
{
	public string dg_code;
	public int dungeon_key;

	public Packet_CHECK_DUNGEON_KEY()
	{
		CMD = PACKET_CMD.CHECK_DUNGEON_KEY;
	}
}

public partial class Result_CHECK_DUNGEON_KEY : ResultPacket
{
	public bool use_reborn;
}

public partial class Packet_INFINITY_CHECK_DUNGEON_KEY : PacketAuth
{
	public string dg_code;
	public int dg_key;

	public Packet_INFINITY_CHECK_DUNGEON_KEY()
	{
		CMD = PACKET_CMD.INFINITY_CHECK_DUNGEON_KEY;
	}
}

public partial class Result_INFINITY_CHECK_DUNGEON_KEY : ResultPacket
{
}
#endregion

#region Infinity dungeon
public partial class Packet_INFINITY_CLEAR_LIST : PacketAuth
{
	public Packet_INFINITY_CLEAR_LIST()
	{
		CMD = PACKET_CMD.INFINITY_CLEAR_LIST;
	}
}

public partial class Result_INFINITY_CLEAR_LIST : ResultPacket
{
	public List<InfinityClear> clear_list;
}

/// <summary>
/// Asks for the month's schedule; the stage list comes only when the device's copy
/// (system_infinity_update_idx) is out of date.
/// </summary>
public partial class Packet_GET_INFINITY_LIST : PacketAuth
{
	public int yymm;
	public int system_infinity_update_idx;

	public Packet_GET_INFINITY_LIST()
	{
		CMD = PACKET_CMD.GET_INFINITY_LIST;
	}
}

public partial class Result_GET_INFINITY_LIST : ResultPacket
{
	public int yymm;
	public List<InfinityStage> system_infinity_stage;
	public bool is_update;
	public int system_infinity_update_idx;
	public List<InfinityData> system_infinity_data;
}

/// <summary>
/// Asks for rank_count ranks from rank_start of a level (req_type).
/// </summary>
public partial class Packet_INFINITY_RANK_LIST : PacketAuth
{
	public short req_type;
	public int rank_start;
	public int rank_count;

	public Packet_INFINITY_RANK_LIST()
	{
		CMD = PACKET_CMD.INFINITY_RANK_LIST;
	}
}

public partial class Result_INFINITY_RANK_LIST : ResultPacket
{
	public short req_type;
	public List<InfinityRankInfo> rank_user_list;
}

public partial class Packet_INFINITY_GET_MY_RANK : PacketAuth
{
	public short req_type;

	public Packet_INFINITY_GET_MY_RANK()
	{
		CMD = PACKET_CMD.INFINITY_GET_MY_RANK;
	}
}

/// <summary>
/// The lord's rank, 0-based; invalid (-1) when he has none.
/// </summary>
public partial class Result_INFINITY_GET_MY_RANK : ResultPacket
{
	public int rank = -1;
}
#endregion
