using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attendance popup, opened when the attendance list came (AttendanceDataManager holds it): a line
/// for each day with what it gives. The close button or the back key closes it.
/// </summary>
public class AttendanceCheckPopupGUI : PopupGUI
{
	[SerializeField] private UILabel uiDays;

	public override bool OpenWindow()
	{
		List<string> lines = new List<string>();
		foreach (AttendanceInfo info in AttendanceDataManager.instance.attendances)
			lines.Add(string.Format("{0}: {1} x{2}", info.day, StringTableManager.GetString((RewardType)info.reward_type), info.reward_count));

		uiDays.text = string.Join("\n", lines.ToArray());
		return base.OpenWindow();
	}
}
