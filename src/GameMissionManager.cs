using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions of the battle (on the GameStage's object): it sets up the mission steps beside it
/// when the battle starts, and keeps what they report: the main mission's outcome, which decides
/// the battle, and each challenge mission's. Each report is announced (OnCompletedMission).
/// </summary>
public class GameMissionManager : MonoBehaviour
{
	private readonly Dictionary<MISSIONTYPE, SubMissionJudge> _challengeJudges = new Dictionary<MISSIONTYPE, SubMissionJudge>();

	public SubMissionJudge mainMissionJudge { get; private set; }

	/// <summary>
	/// The name of the mission of the last report (the reason shown for the outcome).
	/// </summary>
	public string lastMissionName { get; private set; }

	public event Action<MAINSUBTYPE, MISSIONTYPE, bool> OnCompletedMission;

	void Start()
	{
		foreach (GameMissionEvent missionEvent in GetComponents<GameMissionEvent>())
		{
			missionEvent.Setup();
			missionEvent.StartGame();
		}
	}

	/// <summary>
	/// A mission step reports its outcome. The main mission is decided once; a challenge mission's
	/// outcome is kept by its type.
	/// </summary>
	public void CheckCompletedMission(MAINSUBTYPE mainSubType, MISSIONTYPE missionType, bool isSucceeded, string missionName)
	{
		SubMissionJudge judge = isSucceeded ? SubMissionJudge.Succeed : SubMissionJudge.Failed;
		if (mainSubType == MAINSUBTYPE.MAINTYPE)
		{
			if (mainMissionJudge != SubMissionJudge.None)
				return;
			mainMissionJudge = judge;
		}
		else
		{
			_challengeJudges[missionType] = judge;
		}

		lastMissionName = missionName;
		if (OnCompletedMission != null)
			OnCompletedMission(mainSubType, missionType, isSucceeded);
	}

	/// <summary>
	/// The outcome of a challenge mission; None while it is open.
	/// </summary>
	public SubMissionJudge GetChallengeJudge(MISSIONTYPE missionType)
	{
		SubMissionJudge judge;
		return _challengeJudges.TryGetValue(missionType, out judge) ? judge : SubMissionJudge.None;
	}
}
