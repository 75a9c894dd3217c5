using System.Collections.Generic;

// Expeditions: a slot sends the lord's hero and up to two friends' heroes to a region for a time.

/// <summary>
/// An expedition under way: its slot and region, its length in minutes (ex_time) and the seconds
/// left, the artifact it looks for (-1 in the tutorial), and the three heroes (code, level, grade;
/// an id of -1 for an empty place).
/// </summary>
public partial class ExpeditionGroupInfo
{
	public long ex_idx;
	public byte ex_slot;
	public string region_code;
	public int ex_time;
	public int left_seconds;
	public int artifact_type;

	public long my_crs_idx;
	public string my_crs_code;
	public int my_crs_level;
	public int my_crs_grade;

	public long friend_idx_1;
	public string crs_code_1;
	public int crs_level_1;
	public int crs_grade_1;

	public long friend_idx_2;
	public string crs_code_2;
	public int crs_level_2;
	public int crs_grade_2;
}

public partial class Packet_GET_MY_EXPEDITION_INFO : PacketAuth
{
	public Packet_GET_MY_EXPEDITION_INFO()
	{
		CMD = PACKET_CMD.GET_MY_EXPEDITION_INFO;
	}
}

public partial class Result_GET_MY_EXPEDITION_INFO : ResultPacket
{
	public List<ExpeditionGroupInfo> expeditions;
}

/// <summary>
/// Starts an expedition in slot slot_pos with the lord's hero and the friends' heroes (their lords
/// and hero codes side by side).
/// </summary>
public partial class Packet_START_EXPEDITION : PacketAuth
{
	public byte slot_pos;
	public string region_code;
	public long my_crs_idx;
	public long[] friend_idx;
	public string[] friend_code;

	public Packet_START_EXPEDITION()
	{
		CMD = PACKET_CMD.START_EXPEDITION;
	}
}

public partial class Result_START_EXPEDITION : ResultPacket
{
	public ExpeditionGroupInfo expedition;
	public int left_fp;
}

/// <summary>
/// Ends an expedition and takes its reward; use_cash ends it early for jewels.
/// </summary>
public partial class Packet_EXPEDITION_RESULT : PacketAuth
{
	public long ex_idx;
	public bool use_cash;

	public Packet_EXPEDITION_RESULT()
	{
		CMD = PACKET_CMD.EXPEDITION_RESULT;
	}
}

public partial class Result_EXPEDITION_RESULT : ResultPacket
{
	public byte ex_slot;
	public int price_jewelry;
	public LordInfo lord_info;
	public CreatureInfo creature_info;
	public EventCoin event_coin_info;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}
