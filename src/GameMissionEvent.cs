using UnityEngine;

/// <summary>
/// One mission step of a battle (a component beside the GameMissionManager): it follows the
/// battle's turns from the start of the game and reports its outcome to the manager. The base
/// counts the player's turns and reports success or failure of its mission under its name.
/// </summary>
public class GameMissionEvent : MonoBehaviour
{
	public int currentTurn;

	public GameMissionManager missionMgr;

	[SerializeField]
	protected MAINSUBTYPE _mainSubType;
	public string missonName;

	/// <summary>
	/// The mission type it reports (NONE for a main mission).
	/// </summary>
	[SerializeField]
	protected MISSIONTYPE _missionType;

	public virtual void Setup()
	{
		currentTurn = 0;
		missionMgr = GetComponent<GameMissionManager>();
	}

	public virtual void StartGame()
	{
		if (GameStage.instance == null)
			return;
		GameStage.instance.OnCampEndTurn += OnCampEndTurn;
	}

	protected virtual void RemoveEvent()
	{
		if (GameStage.instance == null)
			return;
		GameStage.instance.OnCampEndTurn -= OnCampEndTurn;
	}

	protected virtual void OnCampEndTurn(GameCampType campType, int turnNo)
	{
		if (campType == GameCampType.Player)
			currentTurn = turnNo;
	}

	protected virtual void OnEndGame()
	{
		RemoveEvent();
	}

	protected virtual void SuccessfulMission()
	{
		if (missionMgr != null)
			missionMgr.CheckCompletedMission(_mainSubType, _missionType, true, missonName);
	}

	protected virtual void UnSuccessfulMission()
	{
		if (missionMgr != null)
			missionMgr.CheckCompletedMission(_mainSubType, _missionType, false, missonName);
		RemoveEvent();
	}

	protected virtual void OnDestroy()
	{
		RemoveEvent();
	}
}
