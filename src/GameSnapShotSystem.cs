using System;

/// <summary>
/// The snapshot of a dungeon run in progress, kept on the device so that a run cut short (the game
/// closed) can be taken up again after its dungeon key is checked. A snapshot the server no longer
/// accepts is destroyed; one of an older file layout is dropped at login.
/// </summary>
public class GameSnapShotSystem
{
	[Serializable]
	public class SnapShotFile
	{
		public int version;
	}

	public const int FileFormatVersion = 2;

	private static GameSnapShotSystem _instance;

	public static GameSnapShotSystem instance
	{
		get { return _instance ?? (_instance = new GameSnapShotSystem()); }
	}

	public static string SnapShotFilePath
	{
		get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOSystemData, "gamesnapshot"); }
	}

	/// <summary>
	/// Drops a snapshot of an older layout (or one that cannot be read), so that what is saved from
	/// now on is in the current one.
	/// </summary>
	public static void EnsureNewFileFormat()
	{
		if (!ES2.Exists(SnapShotFilePath))
			return;

		SnapShotFile file = null;
		try
		{
			file = UtilFunc.JsonDeserialize<SnapShotFile>(ES2.Load<string>(SnapShotFilePath));
		}
		catch (Exception)
		{
			file = null;
		}

		if (file == null || file.version != FileFormatVersion)
			ES2.Delete(SnapShotFilePath);
	}

	public void DestroySnapShot()
	{
		ES2.Delete(SnapShotFilePath);
	}
}
