using System.Collections.Generic;

// The dimension break: ten stages against other lords' teams, with a restored gauge (stamina) and
// rematches.

#region Parts
/// <summary>
/// A hero's state after a dimension break fight, sent with the result (my_heroes).
/// </summary>
public partial class HeroesInfo
{
}

public partial class DimensionStageInfo
{
	public bool isClear;
	public bool isContinue;
}
#endregion

/// <summary>
/// Saves the PVP team's combat power used for dimension break matching.
/// </summary>
public partial class Packet_SET_SAVE_FORCE : PacketAuth
{
	public int combat_force;

	public Packet_SET_SAVE_FORCE()
	{
		CMD = PACKET_CMD.SET_SAVE_FORCE;
	}
}

public partial class Result_SET_SAVE_FORCE : ResultPacket
{
}

/// <summary>
/// Asks for the opponent of a stage; is_mandatory asks for it even when the device's record of the
/// stage disagrees with the server's.
/// </summary>
public partial class Packet_REQ_STAGE_MATCHING : PacketAuth
{
	public int stage;
	public string dg_code;
	public int combat_force;
	public bool is_mandatory;

	public Packet_REQ_STAGE_MATCHING()
	{
		CMD = PACKET_CMD.REQ_STAGE_MATCHING;
	}
}

/// <summary>
/// The stage matched: is_clear 1 when cleared, is_continue when a fight on it is under way, the
/// wins in a row and the rematches used. DimensionBreakManager.SetDimensionStageInfo keeps it.
/// </summary>
public partial class Result_REQ_STAGE_MATCHING : ResultPacket
{
	public int stage;
	public string dg_code;
	public int is_clear;
	public bool is_continue;
	public int combo_win;
	public int rematching_count;
}

public partial class Packet_REQ_STAGE_REMATCHING : PacketAuth
{
	public int stage;
	public string dg_code;
	public int combat_force;

	public Packet_REQ_STAGE_REMATCHING()
	{
		CMD = PACKET_CMD.REQ_STAGE_REMATCHING;
	}
}

public partial class Result_REQ_STAGE_REMATCHING : Result_REQ_STAGE_MATCHING
{
	public LordInfo lord_info;
}

public partial class Packet_REQ_STAGE_START : PacketAuth
{
	public long opp_lord_idx;
	public int stage;
	public string dg_code;
	public List<long> attack_team;

	public Packet_REQ_STAGE_START()
	{
		CMD = PACKET_CMD.REQ_STAGE_START;
	}
}

public partial class Result_REQ_STAGE_START : ResultPacket
{
	public int dungeon_key;
	public bool replay;
}

public partial class Packet_REQ_STAGE_RESULT : PacketAuth
{
	public string dg_code;
	public int dungeon_key;
	public int now_lord_gauge;
	public bool is_win;
	public int stage;
	public int opp_combat_force;
	public List<HeroesInfo> my_heroes;
	public int score_bonus;
	public string replay_data;

	public Packet_REQ_STAGE_RESULT()
	{
		CMD = PACKET_CMD.REQ_STAGE_RESULT;
	}
}

public partial class Result_REQ_STAGE_RESULT : ResultPacket
{
	public LordInfo lord_info;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_GET_MY_HEROES : PacketAuth
{
	public Packet_GET_MY_HEROES()
	{
		CMD = PACKET_CMD.GET_MY_HEROES;
	}
}

public partial class Result_GET_MY_HEROES : ResultPacket
{
}

public partial class Packet_UPDATE_RESET_COUNT : PacketAuth
{
	public Packet_UPDATE_RESET_COUNT()
	{
		CMD = PACKET_CMD.UPDATE_RESET_COUNT;
	}
}

public partial class Result_UPDATE_RESET_COUNT : ResultPacket
{
}

/// <summary>
/// Restarts the dimension break from the first stage.
/// </summary>
public partial class Packet_REQ_RESET_PENETRATION : PacketAuth
{
	public Packet_REQ_RESET_PENETRATION()
	{
		CMD = PACKET_CMD.REQ_RESET_PENETRATION;
	}
}

public partial class Result_REQ_RESET_PENETRATION : ResultPacket
{
}
