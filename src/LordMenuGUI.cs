using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lord menu (WindowType.LordMenu): the battle and the support mastery, each with its points not
/// yet spent and a line for each mastery learned (its code and level).
/// </summary>
public class LordMenuGUI : LobbyMenuGUI
{
	[SerializeField] private UILabel uiBattleMastery;
	[SerializeField] private UILabel uiSupportMastery;

	public override bool OpenWindow()
	{
		LordData lordData = LordUserManager.instance.lordData;
		uiBattleMastery.text = GetMasteryText(UIText.LordMenuBattleMastery, lordData.battlePoint, LordMasteryType.BattleMastery);
		uiSupportMastery.text = GetMasteryText(UIText.LordMenuSupportMastery, lordData.supportPoint, LordMasteryType.SupportMastery);
		return base.OpenWindow();
	}

	private static string GetMasteryText(UIText title, int point, LordMasteryType type)
	{
		List<string> lines = new List<string> { string.Format("{0} {1}", StringTableManager.GetString(title), point) };
		foreach (KeyValuePair<int, int> mastery in LordUserManager.instance.lordData.lordMasteryPower.GetActiveMasteries(type))
			lines.Add(string.Format("{0:X} Lv.{1}", mastery.Key, mastery.Value));
		return string.Join("\n", lines.ToArray());
	}
}
