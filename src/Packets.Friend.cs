using System;
using System.Collections.Generic;

// Friends: lists, search, requests, friendship points, visits and the hired soldier lent to them.

/// <summary>
/// A lord in a friend list, a friend request, a search or the dungeon's recommended mercenaries:
/// list_idx is the entry's id in the list, friend_idx the lord, hired_soldier the hero he lends.
/// </summary>
public partial class LordFriend
{
	public long list_idx;
	public long friend_idx;
	public string friend_nick;
	public int lord_level;
	public string line;
	public DateTime last_play_date;
	public HiredInfo hired_soldier;
}

public partial class Packet_GET_FRIEND_LIST : PacketAuth
{
	public Packet_GET_FRIEND_LIST()
	{
		CMD = PACKET_CMD.GET_FRIEND_LIST;
	}
}

public partial class Result_GET_FRIEND_LIST : ResultPacket
{
	public List<LordFriend> friend_lists;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_GET_FRIEND_REQ_LIST : PacketAuth
{
	public Packet_GET_FRIEND_REQ_LIST()
	{
		CMD = PACKET_CMD.GET_FRIEND_REQ_LIST;
	}
}

public partial class Result_GET_FRIEND_REQ_LIST : ResultPacket
{
	public List<LordFriend> friend_req_lists;
}

/// <summary>
/// Searches lords by nickname (empty for suggestions).
/// </summary>
public partial class Packet_REQ_SEARCH_FRIEND : PacketAuth
{
	public string look_for_nick;

	public Packet_REQ_SEARCH_FRIEND()
	{
		CMD = PACKET_CMD.REQ_SEARCH_FRIEND;
	}
}

public partial class Result_REQ_SEARCH_FRIEND : ResultPacket
{
	public List<LordFriend> friend_lists;
}

public partial class Packet_REQ_ADD_FRIEND : PacketAuth
{
	public long req_lord_idx;

	public Packet_REQ_ADD_FRIEND()
	{
		CMD = PACKET_CMD.REQ_ADD_FRIEND;
	}
}

public partial class Result_REQ_ADD_FRIEND : ResultPacket
{
}

public partial class Packet_ACCEPT_FRIEND : PacketAuth
{
	public long list_idx;
	public long friend_idx;
	public bool accept;

	public Packet_ACCEPT_FRIEND()
	{
		CMD = PACKET_CMD.ACCEPT_FRIEND;
	}
}

public partial class Result_ACCEPT_FRIEND : ResultPacket
{
	public LordFriend friend_data;
}

public partial class Packet_REQ_REMOVE_FRIEND : PacketAuth
{
	public long req_list_idx;
	public long req_lord_idx;

	public Packet_REQ_REMOVE_FRIEND()
	{
		CMD = PACKET_CMD.REQ_REMOVE_FRIEND;
	}
}

public partial class Result_REQ_REMOVE_FRIEND : ResultPacket
{
}

/// <summary>
/// Sends friendship points (item_type, a RewardIconType) to the friends listed.
/// </summary>
public partial class Packet_SEND_MAIL : PacketAuth
{
	public List<long> recv_friend_list;
	public byte item_type;

	public Packet_SEND_MAIL()
	{
		CMD = PACKET_CMD.SEND_MAIL;
	}
}

public partial class Result_SEND_MAIL : ResultPacket
{
	public bool daily_achieve;
	public string daily_achieve_code;
}

public partial class Packet_VISIT_FRIEND : PacketAuth
{
	public long req_lord_idx;

	public Packet_VISIT_FRIEND()
	{
		CMD = PACKET_CMD.VISIT_FRIEND;
	}
}

/// <summary>
/// The visited lord: his lord data, heroes, equipment, teams (hero codes in hex by team * 5 + slot),
/// masteries, the costumes worn (costumes) and owned (all_costumes), and the soul gears set and
/// owned.
/// </summary>
public partial class Result_VISIT_FRIEND : ResultPacket
{
	public LordInfo f_lord_info;
	public List<CreatureInfo> creatures;
	public List<EquipmentInfo_forFriend> equipments;
	public string[] attack_teams;
	public List<MasteryInfo> lord_mastery;
	public List<CostumeInfo_forFriend> costumes;
	public List<CostumeInfo_forFriend> all_costumes;
	public List<SoulGearInfo> soulgears;
	public List<SoulGearInfo> all_soulgears;
}

/// <summary>
/// Sets the hero lent to friends (sent empty to ask for the current one again).
/// </summary>
public partial class Packet_SET_HIRED_SOLDIER : PacketAuth
{
	public long crs_idx;

	public Packet_SET_HIRED_SOLDIER()
	{
		CMD = PACKET_CMD.SET_HIRED_SOLDIER;
	}
}

public partial class Result_SET_HIRED_SOLDIER : ResultPacket
{
	public bool daily_achieve;
	public string daily_achieve_code;
}
