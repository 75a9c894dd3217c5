using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every stat of a hero, one line each in the order of its stat list; its close button or the back key
/// closes it.
/// </summary>
public class HeroStatDetailPopup : PopupGUI
{
	[SerializeField] private UILabel uiStats;

	public void UpdateDisplay(InventoryCreatureData creature)
	{
		List<float> stats = creature.GetStatList();
		List<string> lines = new List<string>();
		for (int i = 0; i < stats.Count; ++i)
			lines.Add(string.Format("{0} {1}", (HeroStatType)i, stats[i]));

		uiStats.text = string.Join("\n", lines.ToArray());
		OpenWindow();
	}
}
