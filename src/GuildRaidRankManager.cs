using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The guild raid rankings: the members of the lord's guild, and the guilds' rankings of each kind
/// (this period's and the last). Entries from several replies are merged by member or guild; after a
/// merge each list is sorted by score and ranked again in standard competition order (equal scores
/// share a rank, the next rank skips: 1, 2, 2, 4).
/// </summary>
public class GuildRaidRankManager
{
	private static GuildRaidRankManager _instance;

	public static GuildRaidRankManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GuildRaidRankManager();
			}
			return _instance;
		}
	}

	private readonly List<GuildRaidGuildMemberRankInfo> _memberRanks = new List<GuildRaidGuildMemberRankInfo>();
	private readonly Dictionary<GuildRaidGuildRankType, List<GuildRaidGuildRankInfo>> _guildRanks = new Dictionary<GuildRaidGuildRankType, List<GuildRaidGuildRankInfo>>();
	private readonly Dictionary<GuildRaidGuildRankType, List<GuildRaidGuildRankInfo>> _lastGuildRanks = new Dictionary<GuildRaidGuildRankType, List<GuildRaidGuildRankInfo>>();

	private static List<GuildRaidGuildRankInfo> GetList(Dictionary<GuildRaidGuildRankType, List<GuildRaidGuildRankInfo>> lists, GuildRaidGuildRankType rankType)
	{
		List<GuildRaidGuildRankInfo> list;
		if (lists.TryGetValue(rankType, out list) == false)
		{
			list = new List<GuildRaidGuildRankInfo>();
			lists.Add(rankType, list);
		}
		return list;
	}

	public GuildRaidGuildMemberRankInfo GetGuildMemberRankInfo(long friendIdx)
	{
		return _memberRanks.Find(m => m.friendIdx == friendIdx);
	}

	public void AddGuildMemberRankInfo(GuildRaidGuildMemberRankInfo info)
	{
		if (info == null || GetGuildMemberRankInfo(info.friendIdx) != null)
		{
			return;
		}
		_memberRanks.Add(info);
	}

	public GuildRaidGuildRankInfo GetGuildRankInfo(GuildRaidGuildRankType rankType, long guildIdx)
	{
		return GetList(_guildRanks, rankType).Find(g => g.guild_idx == guildIdx);
	}

	public void AddGuildRankInfo(GuildRaidGuildRankType rankType, GuildRaidGuildRankInfo info)
	{
		if (info == null || GetGuildRankInfo(rankType, info.guild_idx) != null)
		{
			return;
		}
		GetList(_guildRanks, rankType).Add(info);
	}

	public GuildRaidGuildRankInfo GetLastGuildRankInfo(GuildRaidGuildRankType rankType, long guildIdx)
	{
		return GetList(_lastGuildRanks, rankType).Find(g => g.guild_idx == guildIdx);
	}

	public void AddLastGuildRankInfo(GuildRaidGuildRankType rankType, GuildRaidGuildRankInfo info)
	{
		if (info == null || GetLastGuildRankInfo(rankType, info.guild_idx) != null)
		{
			return;
		}
		GetList(_lastGuildRanks, rankType).Add(info);
	}

	public void SortAndSCRMemberRank()
	{
		SortAndRank(_memberRanks, m => m.score, m => m.rank, (m, rank) => m.rank = rank);
	}

	public void SortAndSCRGuildRank(GuildRaidGuildRankType rankType)
	{
		SortAndRank(GetList(_guildRanks, rankType), g => g.score, g => g.rank, (g, rank) => g.rank = rank);
		SortAndRank(GetList(_lastGuildRanks, rankType), g => g.score, g => g.rank, (g, rank) => g.rank = rank);
	}

	private static void SortAndRank<T>(List<T> list, Func<T, int> score, Func<T, int> serverRank, Action<T, int> setRank)
	{
		// Equal scores keep the server's order (its rank) among them.
		List<T> sorted = list.OrderByDescending(score).ThenBy(serverRank).ToList();
		int rank = 0;
		for (int i = 0; i < sorted.Count; i++)
		{
			if (i == 0 || score(sorted[i]) != score(sorted[i - 1]))
			{
				rank = i + 1;
			}
			setRank(sorted[i], rank);
		}

		list.Clear();
		list.AddRange(sorted);
	}
}
