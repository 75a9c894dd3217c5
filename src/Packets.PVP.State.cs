using System;

// The parts of the PVP replies that PVPManager, PVPBattleHistoryManager and their kin read. The
// server's field names follow the other replies (lord_idx, nick_name, lord_level, pvp_point,
// stamina, max_stamina, combat_force, lord_info).

/// <summary>
/// An opponent offered by matching, or the lord to take revenge on: who he is, his honour points
/// and the combat power of his PVP team.
/// </summary>
public partial class PVPMatchingInfo
{
	public long lord_idx;
	public string nick_name;
	public int lord_level;
	public int pvp_point;
	public int combat_force;
}

/// <summary>
/// A past PVP fight: the other lord, whether the lord attacked (is_offense) or was attacked, whether
/// it was a revenge, whether the lord won, the honour points it moved, its season and when it was.
/// </summary>
public partial class HistoryInfo
{
	public long lord_idx;
	public string nick_name;
	public int lord_level;
	public bool is_offense;
	public bool is_revenge;
	public bool is_win;
	public int pvp_point;
	public int season;
	public DateTime reg_date;
}

public partial class Result_GET_MY_RANKING_INFO_PVP
{
	public int pvp_point;
	public int season;
	public int stamina;
	public int max_stamina;
}

public partial class Result_UPDATE_STAMINA_TIME_PVP
{
	public int stamina;
	public int max_stamina;
}

public partial class Result_REQ_RESULT_PVP
{
	public int pvp_point;
}

public partial class Result_REQ_MY_REWARD_PVP
{
	public LordInfo lord_info;
}
