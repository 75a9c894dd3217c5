/// <summary>
/// A guild's raid rank as GuildRaidRankManager keeps it: made from a rank list's entry and updated
/// from later ones.
/// </summary>
public partial class GuildRaidGuildRankInfo
{
	public GuildRaidGuildRankInfo(GuildRankInfo info)
	{
		if (info != null)
		{
			guild_idx = info.guild_idx;
			rank = info.rank;
			score = info.score;
		}
	}

	public void Update(GuildRankInfo info)
	{
		if (info == null)
		{
			return;
		}
		rank = info.rank;
		score = info.score;
	}
}
