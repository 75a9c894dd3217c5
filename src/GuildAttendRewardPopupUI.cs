using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild attendance reward list (GuildAttendanceDataManager), one line a row; the close button or
/// the back key closes it.
/// </summary>
public class GuildAttendRewardPopupUI : PopupGUI
{
	[SerializeField] private UILabel uiRewards;

	public override bool OpenWindow()
	{
		List<string> lines = new List<string>();
		foreach (GuildAttendanceInfo info in GuildAttendanceDataManager.instance.data)
			lines.Add(string.Format("{0}: {1} x{2}", info.attend_count, StringTableManager.GetString((RewardType)info.reward_type), info.reward_count));

		uiRewards.text = string.Join("\n", lines.ToArray());
		return base.OpenWindow();
	}
}
