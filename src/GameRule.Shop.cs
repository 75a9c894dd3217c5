/*
 * Turns a number of seconds into a localized countdown text and checks a nickname before use, with
 * an optional player alarm when it fails.
 */
using System;
using UnityEngine;

public partial class GameRule : MonoBehaviour
{
	/// <summary>
	/// The longest nickname, in characters.
	/// </summary>
	public const int MaxNickNameLength = 12;

	public string GetDestTimeString(double seconds, out bool isDay)
	{
		// Negative input is clamped, so a passed deadline reads as zero seconds left.
		TimeSpan left = TimeSpan.FromSeconds(Math.Max(0.0, seconds));
		// The largest nonzero unit picks the format: 90061 seconds gives one day and one hour;
		// 3700 gives one hour and one minute.
		isDay = left.TotalDays >= 1.0;
		if (isDay)
		{
			return string.Format(StringTableManager.GetString(UIText.CommonDayHourLeft), (int)left.TotalDays, left.Hours);
		}
		if (left.Hours > 0)
		{
			return string.Format(StringTableManager.GetString(UIText.CommonHourMinuteLeft), left.Hours, left.Minutes);
		}
		if (left.Minutes > 0)
		{
			return string.Format(StringTableManager.GetString(UIText.CommonMinuteLeft), left.Minutes);
		}
		return string.Format(StringTableManager.GetString(UIText.CommonSecondLeft), left.Seconds);
	}

	public bool VerifyNickName(string nickName, bool isShowAlarm)
	{
		if (string.IsNullOrWhiteSpace(nickName))
		{
			if (isShowAlarm)
			{
				AlarmManager.instance.AlarmClientMessage(StringTableManager.GetString(UIText.MakeNickNameLord));
			}
			return false;
		}
		// Length counts UTF-16 characters, so a thirteenth character fails.
		if (nickName.Length > MaxNickNameLength)
		{
			if (isShowAlarm)
			{
				AlarmManager.instance.AlarmClientMessage(string.Format(StringTableManager.GetString(ClientMessage.MaxNickNameLength), MaxNickNameLength));
			}
			return false;
		}
		return true;
	}
}
