/*
 * Adapts the Google Play Games connection to the PlayServiceBase interface, covering sign-in,
 * server auth codes, leaderboard and achievement UI, score submission and unlocking. The first
 * Connect subscribes the connection and manager events once, and Disconnect removes them.
 * Connection results are passed on to PlayServiceManager. A request to show a UI while not
 * connected is kept in _deferredService. It is replayed when the matching data load finishes, and
 * that load starts on a successful connection only if the main lobby is open. The two
 * request-status fields let each load be issued only once, until a disconnect event or a failed
 * connection result sets them back to None.
 */
using UnityEngine;
using System.Collections.Generic;
using SA.Common.Pattern;
using SA.Common.Models;

public class GooglePlayService : PlayServiceBase {

	/// <summary>
	/// Passed to GetGamesServerAuthCode when login credentials are requested.
	/// </summary>
	private const string WEB_CLIENT_APP_ID = "YOUR_WEB_CLIENT_ID.apps.googleusercontent.com";

	/// <summary>
	/// Set by Connect after subscribing and cleared by Disconnect, so the handlers are never
	/// attached twice.
	/// </summary>
	private bool isEventListenerAdded = false;

	/// <summary>
	/// None means the load may be issued. Requested lasts until the load callback arrives.
	/// Responsed is set by that callback whether the load succeeded or not, so LoadPlayServiceData
	/// will not ask again.
	/// </summary>
	private enum RequestServiceStatus {
		None = -1,
		Requested = 0,
		Responsed = 1
	}
	private RequestServiceStatus _leaderboardsRequestStatus = RequestServiceStatus.None;
	private RequestServiceStatus _achievementsRequestStatus = RequestServiceStatus.None;

	/// <summary>
	/// Records which UI the player asked for while disconnected, so it can be opened once the data
	/// has loaded.
	/// </summary>
	private enum DeferredService {
		None = -1,
		ShowAchievement = 0,
		ShowLeaderboard = 1
	}
	private DeferredService _deferredService = DeferredService.None;


	/// <summary>
	/// Ignores serviceType and is true only while the connection is in STATE_CONNECTED.
	/// </summary>
	public override bool IsAuthenticated(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default) {
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			return true;
		}
		return false;
	}

	public override void Connect(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default) {
		// The funnel event is sent only when there is no GameApp or the game is on the title
		// scene.
		if( GameApp.instance == null || GameApp.instance.gameSceneType == GameScene.Title) {
			GameStatistics.instance.SendFunnel("connect_google_id");
		}

		// A connect already in progress will report through OnConnectionResultReceived, so a
		// second one is not started.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTING) {
			return;
		}
		// When already connected, success is reported straight away and no event round-trip
		// happens.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			PlayServiceManager.instance.OnPlayServiceConnected(true);
			return;
		}
		
		if(!isEventListenerAdded) {
			GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
			GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
			GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResultReceived;
			
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			GooglePlayManager.ActionAchievementsLoaded += OnAchievementLoaded;
			GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;

			isEventListenerAdded = true;
		}
		
		GooglePlayConnection.Instance.Connect();
	}
	
	public override void Disconnect() {
		// When the connection singleton has been destroyed, the method returns here and no
		// listener or flag below is reset.
		if(Singleton<GooglePlayConnection>.IsDestroyed) {
			return;
		}
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			(SA.Common.Pattern.Singleton<GooglePlusAPI>.Instance).ClearDefaultAccount();
			GooglePlayConnection.Instance.Disconnect();
		}

		GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResultReceived;
		
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementLoaded;
		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
		
		isEventListenerAdded = false;
		// Records the login status as Disconnected for the rest of the game.
		GameConfig.instance.requireGoogleGamesLogin = GoogleGamesLoginStatus.Disconnected;
		
		_deferredService = DeferredService.None;
	}

	/// <summary>
	/// Holds a single pending callback, and a new GetLoginCredentials call replaces it.
	/// </summary>
	private System.Action<LoginCredentials> loginCredentialsCallback = null;
	public override void GetLoginCredentials(System.Action<LoginCredentials> callback) {
		loginCredentialsCallback = callback;
		// Subscribed for each request and removed again by the handler on its first call.
		GooglePlayManager.ActionServerAuthCodeLoaded += OnServerAuthCodeLoaded;
		GooglePlayManager.Instance.GetGamesServerAuthCode(WEB_CLIENT_APP_ID);
	}
	/// <summary>
	/// On success, builds credentials from the current player's id and the returned token. On
	/// failure, passes null. Either way the callback is cleared so it fires only once.
	/// </summary>
	private void OnServerAuthCodeLoaded(GooglePlayResult result, string token) {
		GooglePlayManager.ActionServerAuthCodeLoaded -= OnServerAuthCodeLoaded;
		if(loginCredentialsCallback != null) {
			if(result.IsSucceeded) {
				loginCredentialsCallback(new GooglePlayLoginCredentials(GooglePlayManager.Instance.player.playerId, token));
			} else {
				loginCredentialsCallback(null);
			}
			loginCredentialsCallback = null;
		}
	}

	/// <summary>
	/// Clears any earlier deferral first. When disconnected, it records the request and connects.
	/// When connected, the UI opens only if the main lobby window is open, and otherwise nothing
	/// happens.
	/// </summary>
	public override void ShowLeaderBoard(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default) {
		_deferredService = DeferredService.None;
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			_deferredService = DeferredService.ShowLeaderboard;
			Connect();
		} else if(GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.MainLobby)) {
			GooglePlayManager.Instance.ShowLeaderBoardsUI();
		}
	}
	
	public override void ShowAchievement(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default) {
		_deferredService = DeferredService.None;
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			_deferredService = DeferredService.ShowAchievement;
			Connect();
		} else if(GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.MainLobby)) {
			GooglePlayManager.Instance.ShowAchievementsUI();
		}
	}
	
	/// <summary>
	/// Keeps a cached running score per leaderboard and submits the cached value, not the argument.
	/// UNINITIALIZED_SCORE means scores were never loaded, so nothing is sent. A cached -1 is
	/// treated as 0. Example in add mode: cached -1, optainScore 5 gives 0 + 5, so 5 is submitted.
	/// In set mode an unchanged value is skipped.
	/// </summary>
	public override void SubmitLeaderboardScore(PlayServiceDefines.LeaderboardType type, long optainScore, bool isAddValue) {
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			return;
		}
		if(leaderboardScore[type] == PlayServiceBase.UNINITIALIZED_SCORE) {
			return;
		}
		if(leaderboardScore[type] == -1) {
			leaderboardScore[type] = 0;
		}
		if(isAddValue) {
			leaderboardScore[type] += optainScore;
		} else {
			if(leaderboardScore[type] == optainScore) {
				return;
			}
			leaderboardScore[type] = optainScore;
		}
		
		string boardId = null;
		// The cache is updated even for a type missing from leaderboardTable, but a submit happens
		// only when a board id is found.
		if( PlayServiceDefines.leaderboardTable.TryGetValue(type, out boardId) ) {
			GooglePlayManager.Instance.SubmitScoreById(boardId, leaderboardScore[type]);
		}
	}
	
	/// <summary>
	/// Only achievement names present in achievementTable are unlocked; other names are ignored.
	/// </summary>
	public override void CompleteAchievement(string achievementName) {
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			return;
		}
		
		string achivementId = null;
		if( PlayServiceDefines.achievementTable.TryGetValue(achievementName, out achivementId) ) {
			GooglePlayManager.Instance.UnlockAchievementById(achivementId);
		}
	}

	/// <summary>
	/// Loads only while connected, and each load is requested only while its status is None.
	/// </summary>
	public override void LoadPlayServiceData(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.Default) {
		if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			return;
		}
		
		if(_leaderboardsRequestStatus == RequestServiceStatus.None) {
			_leaderboardsRequestStatus = RequestServiceStatus.Requested;
			GooglePlayManager.Instance.LoadLeaderBoards();
		}
		if(_achievementsRequestStatus == RequestServiceStatus.None) {
			_achievementsRequestStatus = RequestServiceStatus.Requested;
			GooglePlayManager.Instance.LoadAchievements();
		}
	}

	private void OnPlayerConnected() {
		GameConfig.instance.requireGoogleGamesLogin = GoogleGamesLoginStatus.Succeeded;
	}

	/// <summary>
	/// Resets the deferral and both load statuses so the next connection loads fresh data.
	/// </summary>
	private void OnPlayerDisconnected() {
		_deferredService = DeferredService.None;
		_leaderboardsRequestStatus = RequestServiceStatus.None;
		_achievementsRequestStatus = RequestServiceStatus.None;
	}

	/// <summary>
	/// Runs after every connect attempt. A cancelled sign-in is recorded as Canceled. On success,
	/// data loads only if the main lobby is open. On failure, all pending state is reset.
	/// PlayServiceManager is told the result in both cases.
	/// </summary>
	private void OnConnectionResultReceived (GooglePlayConnectionResult result) {
		if( GameApp.instance == null || GameApp.instance.gameSceneType == GameScene.Title) {
			GameStatistics.instance.SendFunnel("connect_google_id_2");
		}
		if (result.code == GP_ConnectionResultCode.SIGN_IN_CANCELLED) {
			GameConfig.instance.requireGoogleGamesLogin = GoogleGamesLoginStatus.Canceled;
		}
		if(result.IsSuccess) {
		 	if(GUIManager.instance != null && GUIManager.instance.IsOpen(WindowType.MainLobby)) {
				LoadPlayServiceData();
			}
		} else {
			_deferredService = DeferredService.None;
			_leaderboardsRequestStatus = RequestServiceStatus.None;
			_achievementsRequestStatus = RequestServiceStatus.None;
		}
		PlayServiceManager.instance.OnPlayServiceConnected(result.IsSuccess);
	}

	/// <summary>
	/// Marks the load answered even on failure, and a failure drops any deferred UI request.
	/// </summary>
	private void OnLeaderBoardsLoaded(GooglePlayResult result) {
		_leaderboardsRequestStatus = RequestServiceStatus.Responsed;
		if(!result.isSuccess) {
			_deferredService = DeferredService.None;
			return;
		}
		// Copies the player's all-time score in the friends collection into the cache. Boards the
		// manager did not return keep their earlier cached value.
		foreach(PlayServiceDefines.LeaderboardType leaderBoardType in PlayServiceDefines.leaderboardTable.Keys) {
			string leadboardID = PlayServiceDefines.leaderboardTable[leaderBoardType];
			if(GooglePlayManager.Instance.GetLeaderBoard(leadboardID) == null) {
				continue;
			}
			leaderboardScore[leaderBoardType] = GooglePlayManager.Instance.GetLeaderBoard(leadboardID).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).score;
		}

		// Replays a deferred leaderboard request. ShowLeaderBoard clears the deferral before
		// opening the UI.
		if(_deferredService == DeferredService.ShowLeaderboard) {
			ShowLeaderBoard();
		}
	}
	
	/// <summary>
	/// Marks the load answered even on failure, and a failure drops any deferred UI request.
	/// </summary>
	private void OnAchievementLoaded(GooglePlayResult result) {
		_achievementsRequestStatus = RequestServiceStatus.Responsed;
		if(!result.isSuccess) {
			_deferredService = DeferredService.None;
			return;
		}
		List<string> completedAchievements = new List<string>();
		// Maps each known achievement id back to its name. The inner loop stops at the first
		// matching id, and only unlocked ones are collected.
		for(int i = 0; i < PlayServiceDefines.achievementIDs.Length; ++i) {
			string achievementId = PlayServiceDefines.achievementTable[PlayServiceDefines.achievementIDs[i]];
			foreach(GPAchievement achievement in GooglePlayManager.Instance.Achievements) {
				if(achievement.Id == achievementId) {
					if(achievement.state == GPAchievementState.STATE_UNLOCKED) {
						completedAchievements.Add(PlayServiceDefines.achievementIDs[i]);
					}
					break;
				}
			}
		}
		// Replaces the manager's whole completed list, so names not collected here count as not
		// completed.
		PlayServiceManager.instance.ReplaceCompletedAchivements(completedAchievements);
		if(_deferredService == DeferredService.ShowAchievement) {
			ShowAchievement();
		}
	}

	private void OnScoreSubmited(GooglePlayResult result) {
	}

}
