using System.Collections.Generic;

/// <summary>
/// The rewards of the short-term attendance events, day by day, as the server sends them (kept on the
/// device with their version).
/// </summary>
public class ShortAttendDataManager
{
	private static ShortAttendDataManager _instance;

	public static ShortAttendDataManager instance
	{
		get { return _instance ?? (_instance = new ShortAttendDataManager()); }
	}

	private readonly ShortAttendSaveFile<ShortAttendData> _file = new ShortAttendSaveFile<ShortAttendData>("shortattenddata");

	public List<ShortAttendData> data { get { return _file.rows; } }

	public bool SetShortTermAttendanceData(List<ShortAttendData> list)
	{
		return _file.Set(list);
	}

	public static void SaveData(int version)
	{
		instance._file.Save(version);
	}

	public ShortAttendData[] GetShortAttendanceData(ShortAttendPopup popup)
	{
		List<ShortAttendData> list = new List<ShortAttendData>();
		if (popup == null)
			return list.ToArray();

		foreach (ShortAttendData row in data)
		{
			if (row.popupCode == popup.popupCode)
				list.Add(row);
		}
		list.Sort((a, b) => a.dayNo.CompareTo(b.dayNo));
		return list.ToArray();
	}
}
