/*
 * Copies rows of the event coin server tables into serializable infos, which EventManager's cache
 * keeps and saves as JSON. Each Add... method overwrites every field from its row and copies
 * arrays and lists, so the info holds no reference to the row's own.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventCoinEventInfo
{
	public int idx;
	public int eventCode;
	public CoinEventUseType useType = CoinEventUseType.None;
	public string coinSpriteName;
	public DateTime startDay;
	public DateTime endDay;
	/// <summary>
	/// The title in each language, by VALRITOLanguage.
	/// </summary>
	public string[] eventTitle = new string[0];

	public void AddEventCoinEventInfo(SystemEventCoinEventTable table)
	{
		idx = table.idx;
		eventCode = table.event_code;
		// The int is cast without a check: a use_type of 2 gives CoinEventUseEquipment, and a
		// value the enum does not list stays as that number.
		useType = (CoinEventUseType)table.use_type;
		coinSpriteName = table.coin_sprite;
		startDay = table.start_date;
		endDay = table.end_date;
		// A null list becomes an empty array rather than null.
		eventTitle = table.event_title != null ? table.event_title.ToArray() : new string[0];
	}

	public bool IsRunning(DateTime now)
	{
		// Start is inclusive and end exclusive: for an event running from 10:00 to 12:00, it is no
		// longer running at 12:00 itself.
		return startDay <= now && now < endDay;
	}
}

[Serializable]
public class EventCoinRewardInfo
{
	public int idx;
	public int eventCode;
	public RewardType rewardType = RewardType.None;
	public int rewardCode;
	public int rewardCount;
	public int coinCost;

	public void AddEventCoinRewardInfo(SystemEventCoinRewardTable table)
	{
		idx = table.idx;
		eventCode = table.event_code;
		rewardType = (RewardType)table.reward_type;
		rewardCode = table.reward_code;
		rewardCount = table.reward_count;
		coinCost = table.coin_cost;
	}
}

/// <summary>
/// The enchant chances an event's coin buys for equipment of an enchant count, as EventManager keeps
/// it: probabilities[i] for coinCosts[i] coins.
/// </summary>
[Serializable]
public class EventCoinEquipSuccessInfo
{
	public int idx;
	public int eventCode;
	public int baseEquipEnchant;
	public float[] probabilities = new float[0];
	public int[] coinCosts = new int[0];

	public void AddEventCoinEquipSuccessInfo(SystemEventCoinEquipSuccessProb table)
	{
		idx = table.idx;
		eventCode = table.event_code;
		baseEquipEnchant = table.base_equip_enchant;
		// Clone makes a new array holding the same values, and a null column becomes an empty
		// array, so neither array is ever null.
		probabilities = table.event_prob != null ? (float[])table.event_prob.Clone() : new float[0];
		coinCosts = table.coin_cost != null ? (int[])table.coin_cost.Clone() : new int[0];
	}
}
