/*
 * Implements PlayServiceBase on top of NPA.NPAccount for connecting, leaderboards and
 * achievements, with every public call gated on PlayServiceManager.IsGooglePlusUser. Each SDK
 * request reports back through OnResult, keyed by request tag, which updates isConnected and
 * pendingConnect and drives the leaderboard queue. When a leaderboard's cached score in
 * leaderboardScore is still uninitialized, the submission is queued. Queued scores are loaded from
 * the SDK one request at a time, and after each load the submission is replayed and the next load
 * starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GooglePlayServiceNPA : PlayServiceBase, NPA.INPListenerType, NPA.INPListener, NPA.INPOnCloseListener
{
	/// <summary>
	/// One deferred score submission, kept until its leaderboard's current score has been loaded.
	/// </summary>
	private class LeaderboardQueueData
	{
		public PlayServiceDefines.LeaderboardType type;
		public long optainScore;
		public bool isAddValue;
		public LeaderboardQueueData(PlayServiceDefines.LeaderboardType _type, long _optainScore, bool _isAddValue)
		{
			this.type = _type;
			this.optainScore = _optainScore;
			this.isAddValue = _isAddValue;
		}
	}
	private bool isConnected;
	/// <summary>
	/// isConnected is set only by a successful connect result. pendingConnect blocks a second
	/// connect while one is in flight.
	/// </summary>
	private bool pendingConnect;
	/// <summary>
	/// Queue entry whose score load is in flight. It is compared by reference with the queue head
	/// and is not cleared when the head is popped.
	/// </summary>
	private GooglePlayServiceNPA.LeaderboardQueueData currentRequestedLeaderboard;
	private List<GooglePlayServiceNPA.LeaderboardQueueData> requestLeaderboardQueue = new List<GooglePlayServiceNPA.LeaderboardQueueData>();
	public override bool IsAuthenticated(PlayServiceDefines.ServiceType serviceType)
	{
		return PlayServiceManager.IsGooglePlusUser();
	}
	/// <summary>
	/// Starts a score load for the queue head unless that same entry is already loading, so pushing
	/// more entries never starts parallel loads.
	/// </summary>
	private void ProcessRequestedScore()
	{
		try
		{
			if (this.requestLeaderboardQueue.Count > 0)
			{
				if (this.currentRequestedLeaderboard == this.requestLeaderboardQueue[0])
				{
					return;
				}
				this.currentRequestedLeaderboard = this.requestLeaderboardQueue[0];
				NPA.NPAccount.Instance.loadCurrentPlayerLeaderboardScore(PlayServiceDefines.leaderboardTable[this.currentRequestedLeaderboard.type], 2, 0, this);
			}
		}
		catch (Exception)
		{
		}
	}
	private void PushLeaderboardRequest(GooglePlayServiceNPA.LeaderboardQueueData leaderboardQueueData)
	{
		if (this.requestLeaderboardQueue != null && leaderboardQueueData != null)
		{
			this.requestLeaderboardQueue.Add(leaderboardQueueData);
			this.ProcessRequestedScore();
		}
	}
	private void PopLeaderboardRequest()
	{
		if (this.requestLeaderboardQueue != null && this.requestLeaderboardQueue.Count > 0)
		{
			this.requestLeaderboardQueue.RemoveAt(0);
			this.ProcessRequestedScore();
		}
	}
	public override void Connect(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.GooglePlayGameService)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		if (!this.isConnected && !this.pendingConnect)
		{
			this.pendingConnect = true;
			NPA.NPAccount.Instance.ConnectGamePlatform(this);
			// Connection completes asynchronously, so this submit usually returns early because
			// isConnected is still false; OnResult submits again once it is connected.
			this.SubmitAttendanceCount();
		}
	}
	private void SubmitAttendanceCount()
	{
		try
		{
			int attendanceTotalCount = LordUserManager.instance.lordUser.attendanceTotalCount;
			PlayServiceManager.instance.SubmitLeaderBoardScore(PlayServiceDefines.LeaderboardType.AttendanceCount, attendanceTotalCount, false);
		}
		catch (Exception)
		{
		}
	}
	public override void Disconnect()
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		// The flags are reset only when the disconnect result arrives in OnResult.
		if (this.isConnected || this.pendingConnect)
		{
			NPA.NPAccount.Instance.DisconnectGamePlatform(this);
		}
	}
	public override void ShowLeaderBoard(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.GooglePlayGameService)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		if (this.isConnected)
		{
			NPA.NPAccount.Instance.showAllLeaderBoard(this);
		}
	}
	public override void ShowAchievement(PlayServiceDefines.ServiceType serviceType = PlayServiceDefines.ServiceType.GooglePlayGameService)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		if (this.isConnected)
		{
			NPA.NPAccount.Instance.showAchievement(this);
		}
	}
	public override void SubmitLeaderboardScore(PlayServiceDefines.LeaderboardType type, long optainScore, bool isAddValue)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		if (this.IsInvalidLeaderboard(type))
		{
			return;
		}
		if (!this.isConnected)
		{
			return;
		}
		// The current score is unknown, so the request is queued and the score loaded first; an
		// added value needs the real base.
		if (this.leaderboardScore[type] == PlayServiceBase.UNINITIALIZED_SCORE)
		{
			this.PushLeaderboardRequest(new GooglePlayServiceNPA.LeaderboardQueueData(type, optainScore, isAddValue));
			return;
		}
		// -1 counts as no score yet and starts from 0.
		if (this.leaderboardScore[type] == -1L)
		{
			this.leaderboardScore[type] = 0L;
		}
		// Example: with a cached score of 10, adding 5 submits 15, while setting 10 submits
		// nothing because the value is unchanged.
		if (isAddValue)
		{
			this.leaderboardScore[type] = this.leaderboardScore[type] + optainScore;
		}
		else
		{
			if (this.leaderboardScore[type] == optainScore)
			{
				return;
			}
			this.leaderboardScore[type] = optainScore;
		}
		string leaderboardId = null;
		if (PlayServiceDefines.leaderboardTable.TryGetValue(type, out leaderboardId))
		{
			NPA.NPAccount.Instance.submitScore(leaderboardId, this.leaderboardScore[type]);
		}
	}
	/// <summary>
	/// These two types are never submitted.
	/// </summary>
	private bool IsInvalidLeaderboard(PlayServiceDefines.LeaderboardType type)
	{
		return type == PlayServiceDefines.LeaderboardType.DimensionClearCount || type == PlayServiceDefines.LeaderboardType.MaxLeaderboardType;
	}
	public override void CompleteAchievement(string achievementName)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
		string achievementId = null;
		if (PlayServiceDefines.achievementTable.TryGetValue(achievementName, out achievementId))
		{
			NPA.NPAccount.Instance.unlockAchievement(achievementId);
		}
	}
	public override void ResetAchievements(PlayServiceDefines.ServiceType serviceType)
	{
		if (!PlayServiceManager.IsGooglePlusUser())
		{
			return;
		}
	}
	public void OnClose(NPA.NPCloseResult npResult)
	{
	}
	public void OnResult(NPA.NPResult npResult)
	{
		string errorText = string.Empty;
		try
		{
			// Any missing field or parse error lands in the catch, so a malformed result is
			// dropped; a pending score load still releases the queue head there.
			int asInt = npResult.resultJson["errorCode"].AsInt;
			errorText = (string)npResult.resultJson["errorText"];
			if (npResult.requestTag == NPA.NPRequestTypeTag.NPRequestTypeGameServiceScreen)
			{
				if (asInt == 10001)
				{
					GameApp.instance.LogOut(LogOutType.System);
				}
			}
			else if (npResult.requestTag == NPA.NPRequestTypeTag.ConnectGamePlatform)
			{
				if (asInt == 0)
				{
					this.isConnected = true;
					this.SubmitAttendanceCount();
				}
				// Also cleared on failure, so a failed connect can be tried again.
				this.pendingConnect = false;
			}
			else if (npResult.requestTag == NPA.NPRequestTypeTag.DisconnectGamePlatform)
			{
				this.pendingConnect = (this.isConnected = false);
			}
			else if (npResult.requestTag == NPA.NPRequestTypeTag.LoadCurrentPlayerScore)
			{
				if (asInt == 0)
				{
					long score = 0L;
					// An unparsable rawScore counts as 0, and a negative one is not stored.
					if (!long.TryParse((string)npResult.resultJson["result"]["score"]["rawScore"], out score))
					{
						score = 0L;
					}
					if (score >= 0L)
					{
						PlayServiceDefines.LeaderboardType type = this.currentRequestedLeaderboard.type;
						PlayServiceManager.instance.SetLeaderboardScore(PlayServiceDefines.leaderboardTable[type], score);
						// The queued submission is replayed only once the cached score is
						// initialized; otherwise SubmitLeaderboardScore would just queue it again.
						if (this.leaderboardScore[type] != PlayServiceBase.UNINITIALIZED_SCORE && this.currentRequestedLeaderboard != null)
						{
							this.SubmitLeaderboardScore(this.currentRequestedLeaderboard.type, this.currentRequestedLeaderboard.optainScore, this.currentRequestedLeaderboard.isAddValue);
						}
					}
				}
				// Popped whether or not the load succeeded, which starts the load for the next
				// queued entry.
				this.PopLeaderboardRequest();
			}
		}
		catch (Exception)
		{
			if (npResult != null && npResult.requestTag == NPA.NPRequestTypeTag.LoadCurrentPlayerScore)
			{
				this.PopLeaderboardRequest();
			}
		}
	}
}
