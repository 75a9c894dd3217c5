using System.Collections.Generic;

// Heroes: their list, masteries of the lord, skills, rebirth, potentials, experience, attack teams.
// daily_achieve / daily_achieve_code: the daily achievement a command has just completed (code in
// hex); permanent_achieve_arr: the permanent ones.

#region Mastery
public partial class Packet_GET_MY_MASTERY_INFO : PacketAuth
{
	/// <summary>
	/// -1 asks for every mastery.
	/// </summary>
	public long mastery_idx;

	public Packet_GET_MY_MASTERY_INFO()
	{
		CMD = PACKET_CMD.GET_MY_MASTERY_INFO;
	}
}

public partial class Result_GET_MY_MASTERY_INFO : ResultPacket
{
	public List<MasteryInfo> masteries;
}

public partial class Packet_OPEN_MASTERY : PacketAuth
{
	public List<ReqOpenMastery> open_codes;

	public Packet_OPEN_MASTERY()
	{
		CMD = PACKET_CMD.OPEN_MASTERY;
	}
}

public partial class Result_OPEN_MASTERY : ResultPacket
{
	public LordInfo lord_info;
	public List<MasteryInfo> mastery_info;
}

public partial class Packet_RESET_MASTERY : PacketAuth
{
	/// <summary>
	/// -1 resets the battle masteries, -2 the support masteries.
	/// </summary>
	public long reset_idx;

	public Packet_RESET_MASTERY()
	{
		CMD = PACKET_CMD.RESET_MASTERY;
	}
}

public partial class Result_RESET_MASTERY : ResultPacket
{
	public LordInfo lord_info;
}
#endregion

#region Heroes
public partial class Packet_GET_MY_CREATURE_INFO : PacketAuth
{
	/// <summary>
	/// The heroes asked for; an empty list asks for all of them.
	/// </summary>
	public List<long> crs_idx_list;

	public Packet_GET_MY_CREATURE_INFO()
	{
		CMD = PACKET_CMD.GET_MY_CREATURE_INFO;
	}
}

public partial class Result_GET_MY_CREATURE_INFO : ResultPacket
{
	public List<CreatureInfo> creatures;
}

public partial class Packet_SKILL_LEVELUP_CREATURE : PacketAuth
{
	public string gene_code;
	public string skill_code;

	public Packet_SKILL_LEVELUP_CREATURE()
	{
		CMD = PACKET_CMD.SKILL_LEVELUP_CREATURE;
	}
}

public partial class Result_SKILL_LEVELUP_CREATURE : ResultPacket
{
	public CreatureInfo creature;
	public GeneInfo gene_info;
	public ItemInfo item_info;
}

public partial class Packet_REBIRTH_CREATURE : PacketAuth
{
	public long crs_idx;

	public Packet_REBIRTH_CREATURE()
	{
		CMD = PACKET_CMD.REBIRTH_CREATURE;
	}
}

public partial class Result_REBIRTH_CREATURE : ResultPacket
{
	public CreatureInfo rebirth_creature;
	public LordInfo lord_info;
	public long[] stuff_idx;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_SUMEXP_CREATURE : PacketAuth
{
	public long origin_idx;
	public List<long> stuff_idx_list;

	public Packet_SUMEXP_CREATURE()
	{
		CMD = PACKET_CMD.SUMEXP_CREATURE;
	}
}

/// <summary>
/// Experience merge: the gold left, the hero after it, and s_result 0 good, 1 great, 2 perfect
/// (-1 when the hero did not change).
/// </summary>
public partial class Result_SUMEXP_CREATURE : ResultPacket
{
	public int left_gold;
	public int left_cash_gold;
	public CreatureInfo creature;
	public int s_result = -1;
}

/// <summary>
/// Takes a hero by its table code (no reply is read).
/// </summary>
public partial class Packet_TAKE_CREATURE : PacketAuth
{
	public string crs_code;

	public Packet_TAKE_CREATURE()
	{
		CMD = PACKET_CMD.TAKE_CREATURE;
	}
}
#endregion

#region Potentials
public partial class Packet_GRADEUP_CREATURE : PacketAuth
{
	public long origin_idx;
	public long potential_idx;

	public Packet_GRADEUP_CREATURE()
	{
		CMD = PACKET_CMD.GRADEUP_CREATURE;
	}
}

public partial class Result_GRADEUP_CREATURE : ResultPacket
{
	public LordInfo lord_info;
	public PotentialInfo potential_info;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

/// <summary>
/// Ten rerolls at once; the lord picks one of them with SELLECT_GRADEUP_MULTI_CREATURE.
/// </summary>
public partial class Packet_GRADEUP_MULTI_CREATURE : PacketAuth
{
	public long origin_idx;
	public long potential_idx;

	public Packet_GRADEUP_MULTI_CREATURE()
	{
		CMD = PACKET_CMD.GRADEUP_MULTI_CREATURE;
	}
}

public partial class Result_GRADEUP_MULTI_CREATURE : ResultPacket
{
	public LordInfo lord_info;
	public PotentialMultiInfo potential_info;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

/// <summary>
/// Asks for a ten-times reroll that was left without a choice.
/// </summary>
public partial class Packet_GET_GRADEUP_MULTI_CREATURE : PacketAuth
{
	public Packet_GET_GRADEUP_MULTI_CREATURE()
	{
		CMD = PACKET_CMD.GET_GRADEUP_MULTI_CREATURE;
	}
}

public partial class Result_GET_GRADEUP_MULTI_CREATURE : ResultPacket
{
	public PotentialMultiInfo potential_info;
}

public partial class Packet_SELECT_GRADEUP_CREATURE : PacketAuth
{
	public long crs_idx;
	public long potential_idx;

	public Packet_SELECT_GRADEUP_CREATURE()
	{
		CMD = PACKET_CMD.SELECT_GRADEUP_CREATURE;
	}
}

public partial class Result_SELECT_GRADEUP_CREATURE : ResultPacket
{
	public PotentialInfo potential_info;
}

/// <summary>
/// Keeps one of the ten rerolls (selected_num 1 to 10), or none (-1).
/// </summary>
public partial class Packet_SELECT_GRADEUP_MULTI_CREATURE : PacketAuth
{
	public long crs_idx;
	public long potential_idx;
	public long potential_multi_idx;
	public int selected_num;

	public Packet_SELECT_GRADEUP_MULTI_CREATURE()
	{
		CMD = PACKET_CMD.SELLECT_GRADEUP_MULTI_CREATURE;
	}
}

/// <summary>
/// The kept potential; an invalid idx means that none was kept.
/// </summary>
public partial class Result_SELECT_GRADEUP_MULTI_CREATURE : ResultPacket
{
	public PotentialInfo potential_info;
}

public partial class Packet_ROLLBACK_GRADEUP_CREATURE : PacketAuth
{
	public long crs_idx;
	public long rollback_idx;

	public Packet_ROLLBACK_GRADEUP_CREATURE()
	{
		CMD = PACKET_CMD.ROLLBACK_GRADEUP_CREATURE;
	}
}

public partial class Result_ROLLBACK_GRADEUP_CREATURE : ResultPacket
{
	public PotentialInfo potential;
}

public partial class Packet_UNLOCK_POTENTIAL : PacketAuth
{
	public long origin_idx;
	public long potential_idx;

	public Packet_UNLOCK_POTENTIAL()
	{
		CMD = PACKET_CMD.UNLOCK_POTENTIAL;
	}
}

public partial class Result_UNLOCK_POTENTIAL : ResultPacket
{
	public int left_manastone = -1;
	public PotentialInfo potential;
}

public partial class Packet_UPGRADE_POTENTIAL_SLOT : PacketAuth
{
	public long origin_idx;
	public long potential_idx;

	public Packet_UPGRADE_POTENTIAL_SLOT()
	{
		CMD = PACKET_CMD.UPGRADE_POTENTIAL_SLOT;
	}
}

public partial class Result_UPGRADE_POTENTIAL_SLOT : ResultPacket
{
	public int left_manastone = -1;
	public PotentialInfo potential;
}
#endregion

#region Attack teams
public partial class Packet_GET_ATTACK_TEAM : PacketAuth
{
	public Packet_GET_ATTACK_TEAM()
	{
		CMD = PACKET_CMD.GET_ATTACK_TEAM;
	}
}

/// <summary>
/// The five teams of five as one array (team * 5 + slot; -1 for an empty slot), the team last
/// played, and the names the lord gave (by team number).
/// </summary>
public partial class Result_GET_ATTACK_TEAM : ResultPacket
{
	public short active_slot;
	public long[] attack_teams;
	public Dictionary<short, string> attack_team_name;
}

/// <summary>
/// Saves all teams (same layout as the reply above); the reply is a plain ResultPacket.
/// </summary>
public partial class Packet_SET_ATTACK_TEAM : PacketAuth
{
	public short active_slot;
	public long[] attack_teams;

	public Packet_SET_ATTACK_TEAM()
	{
		CMD = PACKET_CMD.SET_ATTACK_TEAM;
	}
}

public partial class Packet_SET_ATTACK_TEAM_NAME : PacketAuth
{
	public short team_pos;
	public string team_name;

	public Packet_SET_ATTACK_TEAM_NAME()
	{
		CMD = PACKET_CMD.SET_ATTACK_TEAM_NAME;
	}
}

public partial class Result_SET_ATTACK_TEAM_NAME : ResultPacket
{
}
#endregion
