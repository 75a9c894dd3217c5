using System.Collections.Generic;

/// <summary>
/// The trace of the stat changes of a fight, which a win's result carries to the server as its replay
/// data. Some dungeons are marked to send it always: the dungeon being played is one of them
/// (IsDungeonToSendReplay) when its id is in replayDungeonIds.
/// </summary>
public class StatChangeTraceLogManager
{
	private static StatChangeTraceLogManager _instance;

	public static StatChangeTraceLogManager instance
	{
		get { return _instance ?? (_instance = new StatChangeTraceLogManager()); }
	}

	public readonly HashSet<int> replayDungeonIds = new HashSet<int>();

	public bool IsDungeonToSendReplay
	{
		get { return DungeonManager.instance != null && replayDungeonIds.Contains(DungeonManager.instance.curDungeonId); }
	}
}
