using System;
using System.Collections.Generic;

/// <summary>
/// The lord's achievements by tab, and the achievement points. The lists hold one Achievement per
/// chain (subject); the network handlers seed them from the table and update them from the server's
/// lists.
/// </summary>
public partial class AchievementManager
{
	private static AchievementManager _instance;

	public static AchievementManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AchievementManager();
			}
			return _instance;
		}
	}

	private readonly Dictionary<AchievementType, List<Achievement>> _achievements = new Dictionary<AchievementType, List<Achievement>>();
	private int _achievementPoint;

	public event Action<Achievement> AchievementCompletedNotification;

	private List<Achievement> GetList(AchievementType type)
	{
		List<Achievement> list;
		if (_achievements.TryGetValue(type, out list) == false)
		{
			list = new List<Achievement>();
			_achievements.Add(type, list);
		}
		return list;
	}

	public void SetAchievementPoint(int achievementPoint)
	{
		_achievementPoint = achievementPoint;
	}

	/// <summary>
	/// Adds an achievement to its tab, unless the tab already holds one of the same chain (the login
	/// seeding runs at every login).
	/// </summary>
	public void AddAchievement(AchievementType type, Achievement achievement)
	{
		if (achievement == null || Global.IsInvalidValue(achievement.managedId))
		{
			return;
		}
		if (GetAchievementByManagedSubjectId(type, achievement.managedId) != null)
		{
			return;
		}
		GetList(type).Add(achievement);
	}

	public int GetCount(AchievementType type)
	{
		return GetList(type).Count;
	}

	public Achievement GetAchievementAt(AchievementType type, int index)
	{
		List<Achievement> list = GetList(type);
		if (index < 0 || index >= list.Count)
		{
			return null;
		}
		return list[index];
	}

	public Achievement GetAchievement(AchievementType type, int managedId)
	{
		return GetList(type).Find(a => a.managedId == managedId);
	}

	public Achievement GetAchievementByManagedSubjectId(AchievementType type, int managedId)
	{
		int subject = Achievement.GetSubjectId(managedId);
		return GetList(type).Find(a => a.managedSubjectId == subject);
	}

	public Achievement SetAchievementToSubjected(int managedId)
	{
		Achievement achievement = GetAchievementByManagedSubjectId(Achievement.GetAchievementType(managedId), managedId);
		if (achievement == null)
		{
			return null;
		}

		achievement.SetSubjected(managedId);

		if (AchievementCompletedNotification != null)
		{
			AchievementCompletedNotification(achievement);
		}
		return achievement;
	}

	/// <summary>
	/// Orders a tab: rewards to take first, then those in progress, then those whose reward was
	/// taken; by code within each.
	/// </summary>
	public void Sort(AchievementType type)
	{
		List<Achievement> list = GetList(type);
		Achievement[] sorted = list.ToArray();
		Array.Sort(sorted, CompareForDisplay);
		list.Clear();
		list.AddRange(sorted);
	}

	public void SortAll()
	{
		foreach (AchievementType type in _achievements.Keys)
		{
			Sort(type);
		}
	}

	private static int StateRank(Achievement achievement)
	{
		if (achievement.isRewardable)
		{
			return 0;
		}
		if (achievement.isRewarded)
		{
			return 2;
		}
		return 1;
	}

	private static int CompareForDisplay(Achievement a, Achievement b)
	{
		int byState = StateRank(a).CompareTo(StateRank(b));
		if (byState != 0)
		{
			return byState;
		}
		return a.managedId.CompareTo(b.managedId);
	}

	public void Clear()
	{
		_achievements.Clear();
		_achievementPoint = 0;
	}
}
