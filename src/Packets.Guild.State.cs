using System;
using System.Collections.Generic;

// What the guild system reads of the guild packets' parts besides the ids and names the handlers
// use: the guild's master and mark, a member's lord, and the raid ranks' scores.

public partial class GuildInfo
{
	public long master_lord_idx = -1;

	/// <summary>
	/// The guild mark: the ids of its parts, comma-separated.
	/// </summary>
	public string guild_mark;

	/// <summary>
	/// The mark's part ids; none when the guild has no mark or it cannot be read.
	/// </summary>
	public int[] ParsingGuildMarkData()
	{
		if (string.IsNullOrEmpty(guild_mark))
		{
			return new int[0];
		}

		string[] parts = guild_mark.Split(',');
		int[] markData = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			if (int.TryParse(parts[i].Trim(), out markData[i]) == false)
			{
				return new int[0];
			}
		}
		return markData;
	}
}

public partial class GuildMemberInfo
{
	public long lord_idx;
	public string nick_name;
	public int lord_level;
	public string line;
	public DateTime last_play_date;
	public HiredInfo hired_soldier;
}

public partial class GuildRankInfo
{
	public int score;
}

public partial class GuildRaidMemberRankingList
{
	public int score;
}
