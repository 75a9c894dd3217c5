using System.Collections.Generic;

// The parts of the dimension break replies that DimensionBreakManager reads and keeps. The field
// names follow the other replies (crs_idx, stamina, max_stamina).

public partial class HeroesInfo
{
	public long crs_idx;
	public int now_hp;
}

public partial class DimensionStageInfo
{
	public int stage;
	public string dg_code;
}

public partial class Result_GET_MY_HEROES
{
	public List<HeroesInfo> my_heroes;
}

/// <summary>
/// The dimension break's stamina (the gauge restored for restarts) and the most it holds.
/// </summary>
public partial class Result_UPDATE_RESET_COUNT
{
	public int stamina;
	public int max_stamina;
}

public partial class Result_REQ_RESET_PENETRATION
{
	public int stamina;
	public int max_stamina;
}
