using System.Collections.Generic;

/// <summary>
/// A lord in a PVP ranking (the rank shown, from 1), with the hero he is shown with.
/// </summary>
public class PVPUserRankInfo
{
	public PVPUserRankInfo(RankingList info)
	{
		Update(info);
	}

	public long lordID { get; private set; }
	public string nickName { get; private set; }
	public int lordLevel { get; private set; }
	public int rank { get; private set; }
	public int honourPoint { get; private set; }
	public HonourInfo honourInfo { get; private set; }
	public CostumeInfo costumeInfo { get; private set; }
	public List<SoulGearInfo> soulGearInfos { get; private set; }

	public void Update(RankingList info)
	{
		lordID = info.lord_idx;
		nickName = info.nick_name;
		lordLevel = info.lord_level;
		rank = info.ranking_num;
		honourPoint = info.pvp_point;
		honourInfo = info.honour_info;
		costumeInfo = info.costume_info;
		soulGearInfos = info.soulgear_info;
	}
}

/// <summary>
/// The PVP rankings (the whole server's and the lord's friends'), merged page by page: a lord
/// already listed is updated in place.
/// </summary>
public class PVPUserRankManager
{
	static PVPUserRankManager _instance;

	public static PVPUserRankManager instance { get { return _instance ?? (_instance = new PVPUserRankManager()); } }

	private readonly Dictionary<PVPRankType, List<PVPUserRankInfo>> _ranks = new Dictionary<PVPRankType, List<PVPUserRankInfo>>();

	private List<PVPUserRankInfo> GetList(PVPRankType type)
	{
		List<PVPUserRankInfo> list;
		if (!_ranks.TryGetValue(type, out list))
		{
			list = new List<PVPUserRankInfo>();
			_ranks.Add(type, list);
		}
		return list;
	}

	public PVPUserRankInfo GetUserRankInfo(PVPRankType type, long lordId)
	{
		return GetList(type).Find(e => e.lordID == lordId);
	}

	public void AddUserRankInfo(PVPRankType type, PVPUserRankInfo info)
	{
		GetList(type).Add(info);
	}

	public void SortAndSCR(PVPRankType type)
	{
		GetList(type).Sort((a, b) => a.rank.CompareTo(b.rank));
	}
}
