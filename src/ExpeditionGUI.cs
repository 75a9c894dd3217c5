/*
 * Shows each expedition that ExpeditionManager holds as one label line, giving its slot, its
 * region code in hex and its length in minutes, before the base window opens.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExpeditionGUI : LobbyMenuGUI
{
	[SerializeField] private UILabel uiExpeditions;

	public override bool OpenWindow()
	{
		List<string> lines = new List<string>();
		foreach (ExpeditionInfo expedition in ExpeditionManager.instance.expeditions)
			lines.Add(string.Format("Slot {0}: region {1:X} {2} min", expedition.slot, expedition.regionID, expedition.totalMinutes));

		uiExpeditions.text = string.Join("\n", lines.ToArray());
		return base.OpenWindow();
	}
}
