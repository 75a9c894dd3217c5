using System;

/// <summary>
/// A timed event: the region or dungeon it is held in (hex codes; a dungeon event names its dungeon,
/// a region event none), when it runs, the share of the stamina cost it takes off, and the extra
/// reward it gives (a RewardType).
/// </summary>
public partial class EventTable
{
	public string region_code;
	public string dg_code;
	public DateTime start_date;
	public DateTime end_date;
	public float cost_stamina_rate;
	public int reward_type = (int)RewardType.None;
}
