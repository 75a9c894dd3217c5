/// <summary>
/// A member's raid rank and score in the lord's guild, kept by GuildRaidRankManager.
/// </summary>
public class GuildRaidGuildMemberRankInfo
{
	private long _friendIdx;
	private int _rank;
	private int _score;

	public GuildRaidGuildMemberRankInfo(GuildRaidMemberRankingList data)
	{
		_friendIdx = data.friend_idx;
		Update(data);
	}

	public long friendIdx { get { return _friendIdx; } }

	public int rank
	{
		get { return _rank; }
		set { _rank = value; }
	}

	public int score { get { return _score; } }

	public void Update(GuildRaidMemberRankingList data)
	{
		_rank = data.rank;
		_score = data.score;
	}
}
