using System.Collections.Generic;

/// <summary>
/// A lord in the infinity dungeon's ranking (the rank shown, from 1).
/// </summary>
public class DungeonInfinityRankInfo
{
	public DungeonInfinityRankInfo(InfinityRankInfo info)
	{
		Update(info);
	}

	public long lordID { get; private set; }
	public int rank { get; private set; }

	public void Update(InfinityRankInfo info)
	{
		lordID = info.friend_idx;
		rank = info.rank;
	}
}

/// <summary>
/// The infinity dungeon's rankings, one per level, filled page by page as the player scrolls
/// (the next page starts at the count held), and the lord visited from them.
/// </summary>
public class DungeonInfinityRankingManager
{
	static DungeonInfinityRankingManager _instance;

	public static DungeonInfinityRankingManager instance { get { return _instance ?? (_instance = new DungeonInfinityRankingManager()); } }

	private readonly Dictionary<DungeonInfinityLevelType, List<DungeonInfinityRankInfo>> _ranks = new Dictionary<DungeonInfinityLevelType, List<DungeonInfinityRankInfo>>();

	public long currentVisitLordID = -1;
	public int currentRegionID = -1;

	private List<DungeonInfinityRankInfo> GetList(DungeonInfinityLevelType level)
	{
		List<DungeonInfinityRankInfo> list;
		if (!_ranks.TryGetValue(level, out list))
		{
			list = new List<DungeonInfinityRankInfo>();
			_ranks.Add(level, list);
		}
		return list;
	}

	public int GetCount(DungeonInfinityLevelType level)
	{
		return GetList(level).Count;
	}

	public DungeonInfinityRankInfo GetUserRankInfo(DungeonInfinityLevelType level, long lordId)
	{
		return GetList(level).Find(e => e.lordID == lordId);
	}

	public void AddUserRankInfo(DungeonInfinityLevelType level, DungeonInfinityRankInfo info)
	{
		GetList(level).Add(info);
	}

	/// <summary>
	/// Puts a level's ranking in rank order once a page was merged in.
	/// </summary>
	public void SortAndSCR(DungeonInfinityLevelType level)
	{
		GetList(level).Sort((a, b) => a.rank.CompareTo(b.rank));
	}
}
