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

	/// <summary>
	/// Takes a limit as the server counts it: a limit held takes the server's counts, another is
	/// added.
	/// </summary>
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

	/// <summary>
	/// Counts uses the client made: added to the limit held of that kind and code, or held as a
	/// new limit.
	/// </summary>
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

	/// <summary>
	/// The limit of a kind and code, or null when nothing was counted for it.
	/// </summary>
	public LimitCountInfo GetLimitCountInfo(LimitCountType type, long code)
	{
		foreach (LimitCountInfo info in _limitCounts)
		{
			if (info.type == type && info.code == code)
				return info;
		}
		return null;
	}

	/// <summary>
	/// How many times a limit of a kind and code was used; 0 when nothing was counted.
	/// </summary>
	public int GetLimitCount(LimitCountType type, long code)
	{
		LimitCountInfo info = GetLimitCountInfo(type, code);
		return info != null ? info.usedCount : 0;
	}

	/// <summary>
	/// A period is over: its counts are forgotten, and the listeners hear that counts were reset.
	/// </summary>
	public void ResetDaliyData(LimitCountPeriodType periodType)
	{
		_limitCounts.RemoveAll(info => info.periodType == periodType);
		EventGenerator.instance.UpdateLimitCount(LimitCountEvent.UpdateACC, -1);
	}
}
