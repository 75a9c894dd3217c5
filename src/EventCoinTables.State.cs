using System;
using System.Collections.Generic;

/// <summary>
/// An event coin event: its code, where its coin is spent (a CoinEventUseType), the coin's sprite,
/// when it runs, and its title in each language (by VALRITOLanguage).
/// </summary>
public partial class SystemEventCoinEventTable
{
	public int idx;
	public int event_code;
	public int use_type;
	public string coin_sprite;
	public DateTime start_date;
	public DateTime end_date;
	public List<string> event_title;
}

/// <summary>
/// A reward bought with an event's coin: the event, what it gives (a RewardType, its table id and
/// count) and the coins it costs.
/// </summary>
public partial class SystemEventCoinRewardTable
{
	public int idx;
	public int event_code;
	public int reward_type;
	public int reward_code;
	public int reward_count;
	public int coin_cost;
}
