using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle in play: its camps, its mission manager (on the same object), and the turn event
/// the mission steps follow (a camp's turn ends). Found in the scene; null when no battle runs.
/// </summary>
public class GameStage : MonoBehaviour
{
	static GameStage _instance;

	public static GameStage instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(GameStage)) as GameStage;
			return _instance;
		}
	}

	private readonly List<Camp> _allCamps = new List<Camp>();

	public List<Camp> allCamps { get { return _allCamps; } }

	public GameMissionManager missionMgr { get { return GetComponent<GameMissionManager>(); } }

	public event Action<GameCampType, int> OnCampEndTurn;

	public Camp GetCamp(GameCampType campType)
	{
		Camp camp = _allCamps.Find(c => c.campType == campType);
		if (camp == null)
		{
			camp = new Camp(campType);
			_allCamps.Add(camp);
		}
		return camp;
	}

	/// <summary>
	/// The answer to the camp's resurrection (bought or from an item): when it happened, the
	/// player's fallen heroes stand up again with full health; when it did not, the main mission is
	/// lost as a full wipe.
	/// </summary>
	public void ResurrectionPlayerCamp(bool isSucceeded)
	{
		if (!isSucceeded)
		{
			if (missionMgr != null)
				missionMgr.CheckCompletedMission(MAINSUBTYPE.MAINTYPE, MISSIONTYPE.NONE, false, StringTableManager.GetString(UIText.AllDiedInMainMission));
			return;
		}

		foreach (Character member in GetCamp(GameCampType.Player))
		{
			if (member.stats != null && member.stats.IsDead())
				member.stats.hp = member.stats.maxHp;
		}
	}
}
