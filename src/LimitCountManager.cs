using System.Collections.Generic;

/// <summary>
/// The lord's counted limits (daily dungeon clears, shop purchases, mercenaries hired, ...), one
/// per kind and code. The server's counts replace the ones held; a count the client makes adds to
/// the one held. A period's reset forgets the counts of that period.
/// </summary>
public class LimitCountManager
{
	private static LimitCountManager _instance;

	public static LimitCountManager instance
	{
		get { return _instance ?? (_instance = new LimitCountManager()); }
	}

	private readonly List<LimitCountInfo> _limitCounts = new List<LimitCountInfo>();

	public LimitCountInfo AddLimitCount(DailyCountInfo info)
	{
		if (info == null)
			return null;

		LimitCountInfo held = GetLimitCountInfo(info.daily_type, LimitCountInfo.ConvertCode(info.daily_code));
		if (held != null)
		{
			held.UpdateLimitCount(info);
			return held;
		}

		LimitCountInfo added = new LimitCountInfo(info);
		_limitCounts.Add(added);
		return added;
	}

	public LimitCountInfo AddLimitCount(LimitCountInfo info)
	{
		if (info == null)
			return null;

		LimitCountInfo held = GetLimitCountInfo(info.type, info.code);
		if (held != null)
		{
			held.usedCount += info.usedCount;
			held.buyCount += info.buyCount;
			return held;
		}

		_limitCounts.Add(info);
		return info;
	}

	public LimitCountInfo GetLimitCountInfo(LimitCountType type, long code)
	{
		foreach (LimitCountInfo info in _limitCounts)
		{
			if (info.type == type && info.code == code)
				return info;
		}
		return null;
	}

	public int GetLimitCount(LimitCountType type, long code)
	{
		LimitCountInfo info = GetLimitCountInfo(type, code);
		return info != null ? info.usedCount : 0;
	}

	public void ResetDaliyData(LimitCountPeriodType periodType)
	{
		_limitCounts.RemoveAll(info => info.periodType == periodType);
		EventGenerator.instance.UpdateLimitCount(LimitCountEvent.UpdateACC, -1);
	}
}
