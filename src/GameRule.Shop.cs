using System;
using UnityEngine;

/// <summary>
/// The shop screens' rules: the time left until a limit resets, as the rows write it, and the names a lord
/// may take.
/// </summary>
public partial class GameRule : MonoBehaviour
{
	/// <summary>
	/// The longest nickname, in characters.
	/// </summary>
	public const int MaxNickNameLength = 12;

	/// <summary>
	/// The time left, in the largest units that fit: days and hours, hours and minutes, minutes, or seconds.
	/// isDay tells whether a day or more is left.
	/// </summary>
	public string GetDestTimeString(double seconds, out bool isDay)
	{
		TimeSpan left = TimeSpan.FromSeconds(Math.Max(0.0, seconds));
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

	/// <summary>
	/// A nickname the lord may take: not blank, and no longer than MaxNickNameLength. When not, and
	/// isShowAlarm, the lord is told why.
	/// </summary>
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
