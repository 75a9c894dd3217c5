using System.Collections.Generic;

/// <summary>
/// The attendance rewards, by day. The server sends them only when the device's copy is out of date
/// (its version, attendance_time_idx), so the list is kept on the device with its version.
/// </summary>
public class AttendanceDataManager
{
	[System.Serializable]
	public class SaveFile
	{
		public int version;
		public List<AttendanceInfo> attendances = new List<AttendanceInfo>();
	}

	private static AttendanceDataManager _instance;

	public static AttendanceDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AttendanceDataManager();
				_instance.Load();
			}
			return _instance;
		}
	}

	public static string SaveFilePath
	{
		get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "attendancedata"); }
	}

	private SaveFile _file = new SaveFile();

	public List<AttendanceInfo> attendances { get { return _file.attendances; } }

	/// <summary>
	/// Takes the server's list; false when it is empty, which keeps the list held.
	/// </summary>
	public bool SetAttendanceData(List<AttendanceInfo> list)
	{
		if (list == null || list.Count == 0)
			return false;

		_file.attendances = new List<AttendanceInfo>(list);
		_file.attendances.Sort((a, b) => a.day.CompareTo(b.day));
		return true;
	}

	public static void SaveData(int version)
	{
		instance._file.version = version;
		ES2.Save(UtilFunc.JsonSerialize(instance._file), SaveFilePath);
	}

	private void Load()
	{
		if (!ES2.Exists(SaveFilePath))
			return;

		SaveFile file = UtilFunc.JsonDeserialize<SaveFile>(ES2.Load<string>(SaveFilePath));
		if (file != null && file.attendances != null)
			_file = file;
	}
}
