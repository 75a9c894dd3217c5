using System;
using System.Collections.Generic;

/// <summary>
/// The popups of the short-term attendance events, as the server sends them (kept on the device
/// with their version).
/// </summary>
public class ShortAttendPopupManager
{
	private static ShortAttendPopupManager _instance;

	public static ShortAttendPopupManager instance
	{
		get { return _instance ?? (_instance = new ShortAttendPopupManager()); }
	}

	private readonly ShortAttendSaveFile<ShortAttendPopup> _file = new ShortAttendSaveFile<ShortAttendPopup>("shortattendpopup");

	public List<ShortAttendPopup> data { get { return _file.rows; } }

	public bool SetShortTermAttendanceData(List<ShortAttendPopup> list)
	{
		return _file.Set(list);
	}

	public static void SaveData(int version)
	{
		instance._file.Save(version);
	}

	/// <summary>
	/// The popup of an event (its popup code) for today: the one whose dates hold today, else the
	/// first of the event; null when the event has none.
	/// </summary>
	public ShortAttendPopup GetDataWithDay(EventState eventState)
	{
		DateTime today = DateTime.Now.Date;
		ShortAttendPopup first = null;
		foreach (ShortAttendPopup popup in data)
		{
			if (popup.popupCode != (int)eventState)
				continue;

			if (first == null)
				first = popup;

			DateTime start, end;
			if (DateTime.TryParse(popup.startDate, out start) && DateTime.TryParse(popup.endDate, out end)
				&& start.Date <= today && today <= end.Date)
				return popup;
		}
		return first;
	}
}
