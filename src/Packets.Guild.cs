using System.Collections.Generic;

// Guilds: the lord's guild, searching, invitations and join requests, management, visits,
// attendance, the guild mark and the guild of a visited lord.

#region Parts
/// <summary>
/// A guild as the server describes it. Partial: the guild system adds what it reads of it (the mark)
/// in its own file.
/// </summary>
public partial class GuildInfo
{
	public long guild_idx;
	public string guild_name;
}

public partial class GuildMemberInfo
{
}

/// <summary>
/// A row of the guild attendance reward list, kept by GuildAttendanceDataManager: how many members
/// attended and what that gives (a RewardType and its count).
/// </summary>
public partial class GuildAttendanceInfo
{
	public int attend_count;
	public int reward_type;
	public int reward_count;
}
#endregion

#region The lord's guild
public partial class Packet_GET_MY_GUILD_INFO : PacketAuth
{
	public Packet_GET_MY_GUILD_INFO()
	{
		CMD = PACKET_CMD.GET_MY_GUILD_INFO;
	}
}

public partial class Result_GET_MY_GUILD_INFO : ResultPacket
{
	public GuildInfo guild_info;
	public List<GuildMemberInfo> guild_member;
}

public partial class Packet_REQ_ESTABLISH_GUILD : PacketAuth
{
	public string guild_name;

	public Packet_REQ_ESTABLISH_GUILD()
	{
		CMD = PACKET_CMD.REQ_ESTABLISH_GUILD;
	}
}

public partial class Result_REQ_ESTABLISH_GUILD : ResultPacket
{
}

/// <summary>
/// A guild master's act on a member or the guild (manage_idx, a GuildManageType; 5 sets the
/// notice and 6 the introduction to guild_message).
/// </summary>
public partial class Packet_REQ_MANAGE_GUILD : PacketAuth
{
	public long selected_lord_idx;
	public int manage_idx;
	public string guild_message;

	public Packet_REQ_MANAGE_GUILD()
	{
		CMD = PACKET_CMD.REQ_MANAGE_GUILD;
	}
}

public partial class Result_REQ_MANAGE_GUILD : ResultPacket
{
}

public partial class Packet_REQ_INVITE_GUILD : PacketAuth
{
	public long invited_lord_idx;

	public Packet_REQ_INVITE_GUILD()
	{
		CMD = PACKET_CMD.REQ_INVITE_GUILD;
	}
}

public partial class Result_REQ_INVITE_GUILD : ResultPacket
{
}

public partial class Packet_REQ_DESTROY_GUILD : PacketAuth
{
	public Packet_REQ_DESTROY_GUILD()
	{
		CMD = PACKET_CMD.REQ_DESTROY_GUILD;
	}
}

public partial class Result_REQ_DESTROY_GUILD : ResultPacket
{
}

/// <summary>
/// A member's act (do_flag, a GuildDoendInviteType, with sub_do_flag a GuildSubDoactionType):
/// leaving, answering an invitation.
/// </summary>
public partial class Packet_REQ_DO_GUILD : PacketAuth
{
	public byte do_flag;
	public byte sub_do_flag;

	public Packet_REQ_DO_GUILD()
	{
		CMD = PACKET_CMD.REQ_DO_GUILD;
	}
}

public partial class Result_REQ_DO_GUILD : ResultPacket
{
}

public partial class Packet_GUID_MARK : PacketAuth
{
	public Packet_GUID_MARK()
	{
		CMD = PACKET_CMD.GET_GUID_MARK;
	}
}

public partial class Result_GUILD_MARK : ResultPacket
{
	public GuildInfo guild_info;
	public LordInfo lord_info;
}
#endregion

#region Finding a guild
public partial class Packet_REQ_SEARCH_GUILD : PacketAuth
{
	public Packet_REQ_SEARCH_GUILD()
	{
		CMD = PACKET_CMD.REQ_SEARCH_GUILD;
	}
}

public partial class Result_REQ_SEARCH_GUILD : ResultPacket
{
	public List<GuildInfo> guild_lists;
}

public partial class Packet_GET_INVITED_LIST : PacketAuth
{
	public Packet_GET_INVITED_LIST()
	{
		CMD = PACKET_CMD.GET_INVITED_LIST;
	}
}

public partial class Result_GET_INVITED_LIST : ResultPacket
{
	public List<GuildInfo> guild_list;
}

public partial class Packet_GET_REQ_LIST : PacketAuth
{
	public Packet_GET_REQ_LIST()
	{
		CMD = PACKET_CMD.GET_REQ_LIST;
	}
}

public partial class Result_GET_REQ_LIST : ResultPacket
{
	public List<LordFriend> req_list;
}

public partial class Packet_REQ_JOIN_GUILD : PacketAuth
{
	public long guild_idx;

	public Packet_REQ_JOIN_GUILD()
	{
		CMD = PACKET_CMD.REQ_JOIN_GUILD;
	}
}

public partial class Result_REQ_JOIN_GUILD : ResultPacket
{
}

public partial class Packet_GET_VISIT_GUILD : PacketAuth
{
	public Packet_GET_VISIT_GUILD()
	{
		CMD = PACKET_CMD.GET_VISIT_GUILD;
	}
}

public partial class Result_GET_VISIT_GUILD : ResultPacket
{
	public GuildInfo guild_info;
	public List<GuildMemberInfo> guild_member;
}

public partial class Packet_GET_FRIEND_GUILD_INFO : PacketAuth
{
	public long req_lord_idx;

	public Packet_GET_FRIEND_GUILD_INFO()
	{
		CMD = PACKET_CMD.GET_FRIEND_GUILD_INFO;
	}
}

public partial class Result_GET_FRIEND_GUILD_INFO : ResultPacket
{
	public GuildInfo guild_info;
}
#endregion

#region Attendance
/// <summary>
/// How many members attended the day before.
/// </summary>
public partial class Packet_GET_REWARD_GUILD : PacketAuth
{
	public Packet_GET_REWARD_GUILD()
	{
		CMD = PACKET_CMD.GET_REWARD_GUILD;
	}
}

public partial class Result_GET_REWARD_GUILD : ResultPacket
{
	public int reward_count;
}

/// <summary>
/// The attendance rewards, sent only when the device's copy (attendance_guild_time_idx) is out of
/// date (is_update).
/// </summary>
public partial class Packet_GET_ATTENDANCE_GUILD_LIST : PacketAuth
{
	public int attendance_guild_time_idx;

	public Packet_GET_ATTENDANCE_GUILD_LIST()
	{
		CMD = PACKET_CMD.GET_ATTENDANCE_GUILD_LIST;
	}
}

public partial class Result_GET_ATTENDANCE_GUILD_LIST : ResultPacket
{
	public bool is_update;
	public int attendance_guild_time_idx;
	public List<GuildAttendanceInfo> attendance_guild_list;
}

public partial class Packet_REQ_ATTEND_GUILD : PacketAuth
{
	public Packet_REQ_ATTEND_GUILD()
	{
		CMD = PACKET_CMD.REQ_ATTEND_GUILD;
	}
}

public partial class Result_REQ_ATTEND_GUILD : ResultPacket
{
}

public partial class Packet_REQ_REWARD_GUILD : PacketAuth
{
	public Packet_REQ_REWARD_GUILD()
	{
		CMD = PACKET_CMD.REQ_REWARD_GUILD;
	}
}

public partial class Result_REQ_REWARD_GUILD : ResultPacket
{
}
#endregion
