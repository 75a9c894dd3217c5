using System.Collections.Generic;

/// <summary>
/// The guild attendance rewards (GuildAttendanceInfo rows) and the version of them the device holds
/// (the server's attendance_guild_time_idx), kept in a save file between sessions.
/// </summary>
public class GuildAttendanceDataManager
{
	private static GuildAttendanceDataManager _instance;

	public static GuildAttendanceDataManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GuildAttendanceDataManager();
			}
			return _instance;
		}
	}

	private const string CacheIndexFile = "guildattendanceidx";
	private const string CacheDataFile = "guildattendancedata";

	private List<GuildAttendanceInfo> _data = new List<GuildAttendanceInfo>();

	public List<GuildAttendanceInfo> data { get { return _data; } }

	public bool SetGuildAttedanceData(List<GuildAttendanceInfo> attendanceList)
	{
		if (attendanceList == null)
		{
			return false;
		}
		_data = new List<GuildAttendanceInfo>(attendanceList);
		return true;
	}

	private static string IndexPath { get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOGuildUserData, CacheIndexFile); } }

	private static string DataPath { get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOGuildUserData, CacheDataFile); } }

	public static void SaveData(int cacheIndex)
	{
		ES2.Save(UtilFunc.JsonSerialize(instance._data), DataPath);
		ES2.Save(cacheIndex, IndexPath);
	}

	/// <summary>
	/// Loads the saved table and returns its version; 0 (and no table) when none was saved.
	/// </summary>
	public static int LoadData()
	{
		if (ES2.Exists(IndexPath) == false || ES2.Exists(DataPath) == false)
		{
			return 0;
		}

		List<GuildAttendanceInfo> saved = UtilFunc.JsonDeserialize<List<GuildAttendanceInfo>>(ES2.Load<string>(DataPath));
		if (saved == null)
		{
			return 0;
		}
		instance._data = saved;
		return ES2.Load<int>(IndexPath);
	}
}
