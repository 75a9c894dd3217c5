/*
 * PVPBattleHistoryInfo copies one server HistoryInfo row into read-only properties. The manager
 * collects these with AddBattleHistoryInfo and orders them with Sort. CategorizeDataByType then
 * splits one season's fights into lists that keep _histories' order, so Sort must come first for
 * those lists to be newest-first. Clear empties both the list and the split.
 */
using System;
using System.Collections.Generic;

public class PVPBattleHistoryInfo
{
	public PVPBattleHistoryInfo(HistoryInfo info)
	{
		lordID = info.lord_idx;
		nickName = info.nick_name;
		lordLevel = info.lord_level;
		isOffense = info.is_offense;
		isRevenge = info.is_revenge;
		isWin = info.is_win;
		honourPoint = info.pvp_point;
		season = info.season;
		date = info.reg_date;
	}

	public long lordID { get; private set; }
	public string nickName { get; private set; }
	public int lordLevel { get; private set; }
	public bool isOffense { get; private set; }
	public bool isRevenge { get; private set; }
	public bool isWin { get; private set; }
	public int honourPoint { get; private set; }
	public int season { get; private set; }
	public DateTime date { get; private set; }
}

/// <summary>
/// The lord's PVP history, newest first, and its fights of a season sorted by kind
/// (PVPBattleType: all attacks, all defences, and the revenges among each).
/// </summary>
public class PVPBattleHistoryManager
{
	static PVPBattleHistoryManager _instance;

	public static PVPBattleHistoryManager instance { get { return _instance ?? (_instance = new PVPBattleHistoryManager()); } }

	private readonly List<PVPBattleHistoryInfo> _histories = new List<PVPBattleHistoryInfo>();
	private readonly Dictionary<PVPBattleType, List<PVPBattleHistoryInfo>> _categorized = new Dictionary<PVPBattleType, List<PVPBattleHistoryInfo>>();

	public void Clear()
	{
		_histories.Clear();
		_categorized.Clear();
	}

	public void AddBattleHistoryInfo(PVPBattleHistoryInfo info)
	{
		_histories.Add(info);
	}

	public void Sort()
	{
		// Comparing b to a gives descending dates, so a later fight sorts before an earlier one.
		_histories.Sort((a, b) => b.date.CompareTo(a.date));
	}

	public void CategorizeDataByType(int season)
	{
		_categorized.Clear();
		// Every kind from AllOffense up to but not including Max gets an empty list, so each key
		// can be read even when no fight matches.
		for (PVPBattleType type = PVPBattleType.AllOffense; type < PVPBattleType.Max; type++)
			_categorized[type] = new List<PVPBattleHistoryInfo>();

		foreach (PVPBattleHistoryInfo info in _histories)
		{
			if (info.season != season)
				continue;

			// A revenge fight goes into two lists: a revenge attack lands in both AllOffense and
			// OnlyRevengeOffense.
			if (info.isOffense)
			{
				_categorized[PVPBattleType.AllOffense].Add(info);
				if (info.isRevenge)
					_categorized[PVPBattleType.OnlyRevengeOffense].Add(info);
			}
			else
			{
				_categorized[PVPBattleType.AllDefense].Add(info);
				if (info.isRevenge)
					_categorized[PVPBattleType.OnlyRevengeDefense].Add(info);
			}
		}
	}
}
