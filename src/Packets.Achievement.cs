using System.Collections.Generic;

// Achievements: the daily list, the permanent lists by tab, rewards, and the account achievement.
// Achievement codes are managed ids in hex; the first hex digit is the AchievementType.

#region Parts
public partial class AchieveList
{
	public string count_type;
}

public partial class AchieveLoginList
{
	public string count_type;
}

/// <summary>
/// A permanent achievement in progress: its type and order (together the managed id in hex), the
/// count reached and the tab (AchievementType) it shows on.
/// </summary>
public partial class AchievePermanentList
{
	public string p_type;
	public string p_order;
	public int p_count;
	public int tap_idx;
}
#endregion

public partial class Packet_GET_ACHIEVE_DAILY_LIST : PacketAuth
{
	public Packet_GET_ACHIEVE_DAILY_LIST()
	{
		CMD = PACKET_CMD.GET_ACHIEVE_DAILY_LIST;
	}
}

public partial class Result_GET_ACHIEVE_DAILY_LIST : ResultPacket
{
	public int achieve_point;
	public List<AchieveList> achieve_list;
}

public partial class Packet_UPDATE_ACHIEVE_DAILY_LIST : PacketAuth
{
	public Packet_UPDATE_ACHIEVE_DAILY_LIST()
	{
		CMD = PACKET_CMD.UPDATE_ACHIEVE_DAILY_LIST;
	}
}

public partial class Result_UPDATE_ACHIEVE_DAILY_LIST : ResultPacket
{
	public int achieve_point;
	public List<AchieveLoginList> achieve_list;
}

/// <summary>
/// Asks for the permanent achievements of a tab (acv_tap, an AchievementType; 0 for all).
/// </summary>
public partial class Packet_GET_ACHIEVE_PERMANENT_LIST : PacketAuth
{
	public int acv_tap;

	public Packet_GET_ACHIEVE_PERMANENT_LIST()
	{
		CMD = PACKET_CMD.GET_ACHIEVE_PERMANENT_LIST;
	}
}

public partial class Result_GET_ACHIEVE_PERMANENT_LIST : ResultPacket
{
	public int achieve_point;
	public List<AchievePermanentList> permanent_ing_list;
	public List<string> permanent_completion_list;
}

/// <summary>
/// Takes the reward of an achievement (acv_code: its managed id, six hex digits).
/// </summary>
public partial class Packet_REQ_REWARD_ACHIEVE : PacketAuth
{
	public string acv_code;

	public Packet_REQ_REWARD_ACHIEVE()
	{
		CMD = PACKET_CMD.REQ_REWARD_ACHIEVE;
	}
}

public partial class Result_REQ_REWARD_ACHIEVE : ResultPacket
{
	public List<PermanentAchieve> permanent_achieve_arr;
}

/// <summary>
/// Reports that the account was registered (linked).
/// </summary>
public partial class Packet_REQ_ACHIEVE_PERMANENT_ACCOUNT : PacketAuth
{
	public Packet_REQ_ACHIEVE_PERMANENT_ACCOUNT()
	{
		CMD = PACKET_CMD.REQ_ACHIEVE_PERMANENT_ACCOUNT;
	}
}

public partial class Result_REQ_ACHIEVE_PERMANENT_ACCOUNT : ResultPacket
{
	public List<PermanentAchieve> permanent_achieve_arr;
}
