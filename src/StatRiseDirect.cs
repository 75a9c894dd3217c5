using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stats of a hero that a change raised or lowered, each with its difference ("HP +12"), as a result
/// shows them: the stats before and after are added, and Play shows those that differ.
/// </summary>
public class StatRiseDirect : MonoBehaviour
{
	[SerializeField] private UILabel uiRiseText;

	private readonly Dictionary<HeroStatType, float> beforeStats = new Dictionary<HeroStatType, float>();
	private readonly Dictionary<HeroStatType, float> afterStats = new Dictionary<HeroStatType, float>();

	public void InitBefore()
	{
		beforeStats.Clear();
	}

	public void InitAfter()
	{
		afterStats.Clear();
	}

	public void AddBeforeStat(HeroStatType type, float value)
	{
		beforeStats[type] = value;
	}

	public void AddAfterStat(HeroStatType type, float value)
	{
		afterStats[type] = value;
	}

	public void Play(StatRiseType riseType)
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<HeroStatType, float> after in afterStats)
		{
			float before;
			beforeStats.TryGetValue(after.Key, out before);
			float rise = after.Value - before;
			if (rise != 0f)
				lines.Add(string.Format("{0} {1}{2}", after.Key, rise > 0f ? "+" : string.Empty, rise));
		}

		uiRiseText.text = string.Join("\n", lines.ToArray());
	}
}

/// <summary>
/// A hero's stats in the order of its stat list (InventoryCreatureData.GetStatList), and their count.
/// </summary>
public enum HeroStatType
{
	HP,
	MP,
	MPRegen,
	AP,
	MovePoint,
	DR,
	CR,
	DGR,
	HR,
	CAR,
	CADR,
	Mastery,
	Count
}
