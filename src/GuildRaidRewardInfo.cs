public class GuildRaidRewardInfo
{
	public GuildRaidRewardInfo(string rewardCode)
	{
	}
}

/// <summary>
/// What the last guild raid reward request gave: the raid day it was for, the lord's daily reward,
/// the guild's daily reward and the week's reward (each null when not given).
/// </summary>
public class GuildRaidRewardResult
{
	public int rewardDay;
	public GuildRaidRewardInfo dailyReward;
	public GuildRaidRewardInfo dailyGuildReward;
	public GuildRaidRewardInfo weekReward;
}
