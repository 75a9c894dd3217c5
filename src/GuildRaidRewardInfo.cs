using System.Collections.Generic;

/// <summary>
/// A guild raid reward as the server names it: its reward codes (hex, comma-separated).
/// </summary>
public class GuildRaidRewardInfo
{
	private readonly string _rewardCode;
	private readonly List<int> _rewardIds = new List<int>();

	public GuildRaidRewardInfo(string rewardCode)
	{
		_rewardCode = rewardCode ?? string.Empty;
		foreach (string code in _rewardCode.Split(','))
		{
			string trimmed = code.Trim();
			if (trimmed.Length > 0)
			{
				_rewardIds.Add(DataFunc.ConvertHexU32(trimmed));
			}
		}
	}

	public string rewardCode { get { return _rewardCode; } }

	public List<int> rewardIds { get { return _rewardIds; } }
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

	public void Clear()
	{
		rewardDay = 0;
		dailyReward = null;
		dailyGuildReward = null;
		weekReward = null;
	}
}
