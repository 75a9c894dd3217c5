using System;

/// <summary>
/// A timed event as EventManager keeps it: where it is held (a region, and a dungeon for a dungeon
/// event), when it runs, the share of the stamina cost it takes off and the extra reward it gives.
/// </summary>
public class GameEventInfo
{
	public int idx;
	public int regionID = -1;
	public int dungeonID = -1;
	public DateTime startDay;
	public DateTime endDay;
	public float costStaminaRate;
	public RewardType rewardType = RewardType.None;

	public GameEventInfo(EventTable table)
	{
		UpdateEventInfo(table);
	}

	public void UpdateEventInfo(EventTable table)
	{
		idx = table.idx;
		regionID = string.IsNullOrEmpty(table.region_code) ? -1 : DataFunc.ConvertHexU32(table.region_code);
		dungeonID = string.IsNullOrEmpty(table.dg_code) ? -1 : DataFunc.ConvertHexU32(table.dg_code);
		startDay = table.start_date;
		endDay = table.end_date;
		costStaminaRate = table.cost_stamina_rate;
		rewardType = (RewardType)table.reward_type;
	}

	public bool IsRunning()
	{
		DateTime now = DateTime.Now;
		return startDay <= now && now < endDay;
	}

	public bool IsValidEventRegion(int regionId)
	{
		return regionID == regionId && IsRunning();
	}

	public bool IsValueEventDungeon(int dungeonId)
	{
		return Global.IsValidValue(dungeonID) && dungeonID == dungeonId && IsRunning();
	}
}
