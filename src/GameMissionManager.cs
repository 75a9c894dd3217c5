using System;
using UnityEngine;

/// <summary>
/// The missions of the battle (on the GameStage's object): it sets up the mission steps beside it
/// when the battle starts, and keeps the main mission's outcome, which decides the battle. Each
/// report is announced (OnCompletedMission).
/// </summary>
public class GameMissionManager : MonoBehaviour
{
	public SubMissionJudge mainMissionJudge { get; private set; }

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
	/// A mission step reports its outcome. The main mission is decided once.
	/// </summary>
	public void CheckCompletedMission(MAINSUBTYPE mainSubType, MISSIONTYPE missionType, bool isSucceeded, string missionName)
	{
		if (mainSubType == MAINSUBTYPE.MAINTYPE)
		{
			if (mainMissionJudge != SubMissionJudge.None)
				return;
			mainMissionJudge = isSucceeded ? SubMissionJudge.Succeed : SubMissionJudge.Failed;
		}

		lastMissionName = missionName;
		if (OnCompletedMission != null)
			OnCompletedMission(mainSubType, missionType, isSucceeded);
	}
}
