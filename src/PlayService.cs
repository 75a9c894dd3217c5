using System;
using System.Collections.Generic;
using NPA;

/// <summary>
/// The play service's kinds, its leaderboards, and the platform's ids of the leaderboards and achievements
/// (none registered).
/// </summary>
public static class PlayServiceDefines
{
	public enum ServiceType
	{
		Default,
		GooglePlayGameService,
	}

	public enum LeaderboardType
	{
		AttendanceCount,
		DimensionClearCount,
		MaxLeaderboardType,
	}

	public static readonly Dictionary<LeaderboardType, string> leaderboardTable = new Dictionary<LeaderboardType, string>();
	public static readonly Dictionary<string, string> achievementTable = new Dictionary<string, string>();
	/// <summary>The game's names of the achievements the platform keeps, in order.</summary>
	public static readonly string[] achievementIDs = new string[0];
}

/// <summary>
/// A platform's play service (sign-in, leaderboards, achievements). The player's score on each leaderboard
/// is kept here, UNINITIALIZED_SCORE until it was loaded.
/// </summary>
public abstract class PlayServiceBase
{
	public const long UNINITIALIZED_SCORE = long.MinValue;

	public readonly Dictionary<PlayServiceDefines.LeaderboardType, long> leaderboardScore = new Dictionary<PlayServiceDefines.LeaderboardType, long>();

	protected PlayServiceBase()
	{
		for (var type = (PlayServiceDefines.LeaderboardType)0; type < PlayServiceDefines.LeaderboardType.MaxLeaderboardType; ++type)
			leaderboardScore[type] = UNINITIALIZED_SCORE;
	}

	public abstract bool IsAuthenticated(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default);
	public abstract void Connect(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default);
	public abstract void Disconnect();
	public abstract void ShowLeaderBoard(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default);
	public abstract void ShowAchievement(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default);
	public abstract void SubmitLeaderboardScore(PlayServiceDefines.LeaderboardType type, long optainScore, bool isAddValue);
	public abstract void CompleteAchievement(string achievementName);

	public virtual void ResetAchievements(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default)
	{
	}

	public virtual void LoadPlayServiceData(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default)
	{
	}

	public virtual void GetLoginCredentials(Action<LoginCredentials> callback)
	{
		callback(null);
	}
}

/// <summary>The game's play service, through NPA's game platform for a player signed in with Google.</summary>
public class PlayServiceManager
{
	private static PlayServiceManager _instance;

	public static PlayServiceManager instance
	{
		get { return _instance ?? (_instance = new PlayServiceManager()); }
	}

	private readonly PlayServiceBase playService = new GooglePlayServiceNPA();
	private Action<bool> onConnected;

	public List<string> completedAchievements = new List<string>();

	/// <summary>True when the lord's NPA account signs in with Google.</summary>
	public static bool IsGooglePlusUser()
	{
		return GameConfig.npaLoginType == NPLoginType.NPLoginTypeGooglePlus;
	}

	public void Connect(Action<bool> onConnected)
	{
		this.onConnected = onConnected;
		playService.Connect();
		if (this.onConnected != null)
			OnPlayServiceConnected(playService.IsAuthenticated());
	}

	public void OnPlayServiceConnected(bool connected)
	{
		Action<bool> callback = onConnected;
		onConnected = null;
		if (callback != null)
			callback(connected);
	}

	public void ReplaceCompletedAchivements(List<string> achievements)
	{
		completedAchievements = achievements;
	}

	public void SubmitLeaderBoardScore(PlayServiceDefines.LeaderboardType type, long optainScore, bool isAddValue)
	{
		playService.SubmitLeaderboardScore(type, optainScore, isAddValue);
	}

	public void SetLeaderboardScore(string leaderboardId, long score)
	{
		foreach (KeyValuePair<PlayServiceDefines.LeaderboardType, string> each in PlayServiceDefines.leaderboardTable)
		{
			if (each.Value == leaderboardId)
				playService.leaderboardScore[each.Key] = score;
		}
	}

	public void Disconnect()
	{
		playService.Disconnect();
	}
}
