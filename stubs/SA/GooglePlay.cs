// Stand-in for Stan's Assets' Google Play games (GooglePlayConnection, GooglePlayManager, GooglePlusAPI and the
// GP* result types): the games service is not there. A connect answers "sign-in required" unless a test sets
// GooglePlayConnection.signedIn; once connected, leaderboards and achievements load at once, a submitted
// score is kept by board id and a board answers the player's score last submitted to it (0 before).
using System;
using System.Collections.Generic;

namespace SA.Common.Models
{
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public enum GP_ConnectionResultCode { SUCCESS = 0, SIGN_IN_REQUIRED = 4, SIGN_IN_CANCELLED = 13 }

public enum GPAchievementState { STATE_UNLOCKED }

public enum GPBoardTimeSpan { ALL_TIME }

public enum GPCollectionType { FRIENDS }

public class GooglePlayResult
{
    public readonly bool isSuccess;
    public GooglePlayResult(bool success) { isSuccess = success; }
    public bool IsSucceeded { get { return isSuccess; } }
}

public class GooglePlayConnectionResult
{
    public GP_ConnectionResultCode code;
    public bool IsSuccess { get { return code == GP_ConnectionResultCode.SUCCESS; } }
}

public class GooglePlayConnection
{
    /// <summary>Test setting: the player signs in when the game connects.</summary>
    public static bool signedIn;

    public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
    public static Action ActionPlayerConnected;
    public static Action ActionPlayerDisconnected;
    public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

    public static GooglePlayConnection Instance { get { return SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance; } }

    public void Connect()
    {
        state = signedIn ? GPConnectionState.STATE_CONNECTED : GPConnectionState.STATE_DISCONNECTED;
        if (signedIn)
            ActionPlayerConnected?.Invoke();
        ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult
        {
            code = signedIn ? GP_ConnectionResultCode.SUCCESS : GP_ConnectionResultCode.SIGN_IN_REQUIRED
        });
    }

    public void Disconnect()
    {
        state = GPConnectionState.STATE_DISCONNECTED;
        ActionPlayerDisconnected?.Invoke();
    }
}

public class GooglePlusAPI
{
    public void ClearDefaultAccount() { }
}

public class GooglePlayerTemplate
{
    public string playerId = "gp-test-player";
}

public class GPScore
{
    public long score;
}

public class GPLeaderBoard
{
    private readonly long playerScore;
    public GPLeaderBoard(long playerScore) { this.playerScore = playerScore; }
    /// <summary>
    /// Both arguments are ignored, and the score is just the one submitted last, so submitting 500
    /// and then 300 gives 300; a Google Play leaderboard keeps the player's best score for each
    /// span and collection.
    /// </summary>
    public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection) { return new GPScore { score = playerScore }; }
}

public class GPAchievement
{
    public string Id;
    public GPAchievementState state;
}

public class GooglePlayManager
{
    public static Action<GooglePlayResult> ActionLeaderboardsLoaded;
    public static Action<GooglePlayResult> ActionAchievementsLoaded;
    public static Action<GooglePlayResult> ActionScoreSubmited;
    public static Action<GooglePlayResult, string> ActionServerAuthCodeLoaded;

    public static GooglePlayManager Instance { get { return SA.Common.Pattern.Singleton<GooglePlayManager>.Instance; } }

    /// <summary>The score last submitted to each board, by board id.</summary>
    public readonly Dictionary<string, long> submittedScores = new Dictionary<string, long>();
    public readonly List<GPAchievement> Achievements = new List<GPAchievement>();
    public readonly GooglePlayerTemplate player = new GooglePlayerTemplate();

    static bool Connected { get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; } }

    public void GetGamesServerAuthCode(string webClientId)
    {
        ActionServerAuthCodeLoaded?.Invoke(new GooglePlayResult(Connected), Connected ? "test-server-auth-code" : string.Empty);
    }

    /// <summary>
    /// This shows nothing, and neither does the achievements call below; the plugin's calls open
    /// the Google Play Games screens.
    /// </summary>
    public void ShowLeaderBoardsUI() { }
    public void ShowAchievementsUI() { }

    public void SubmitScoreById(string leaderboardId, long score)
    {
        // The score is kept even when not connected, though the result then reports failure; the
        // service records nothing for a signed-out player.
        submittedScores[leaderboardId] = score;
        ActionScoreSubmited?.Invoke(new GooglePlayResult(Connected));
    }

    public void UnlockAchievementById(string achievementId)
    {
        Achievements.RemoveAll(a => a.Id == achievementId);
        Achievements.Add(new GPAchievement { Id = achievementId, state = GPAchievementState.STATE_UNLOCKED });
    }

    public void LoadLeaderBoards() { ActionLeaderboardsLoaded?.Invoke(new GooglePlayResult(Connected)); }
    public void LoadAchievements() { ActionAchievementsLoaded?.Invoke(new GooglePlayResult(Connected)); }

    public GPLeaderBoard GetLeaderBoard(string leaderboardId)
    {
        long score;
        submittedScores.TryGetValue(leaderboardId, out score);
        return new GPLeaderBoard(score);
    }
}
