using UnityEngine;

/// <summary>
/// One mission step of a battle (a component beside the GameMissionManager): it follows the
/// battle's turns from the start of the game and reports its outcome to the manager. The base
/// counts the player's turns and reports success or failure of its mission under its name.
/// </summary>
public class GameMissionEvent : MonoBehaviour
{
	/// <summary>
	/// The player's turns played so far.
	/// </summary>
	public int currentTurn;

	public GameMissionManager missionMgr;

	/// <summary>
	/// Whether this is the main mission or a challenge one, and its name as shown.
	/// </summary>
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

	/// <summary>
	/// Starts following the battle's turns.
	/// </summary>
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

	/// <summary>
	/// The end of a camp's turn: the player's turns are counted.
	/// </summary>
	protected virtual void OnCampEndTurn(GameCampType campType, int turnNo)
	{
		if (campType == GameCampType.Player)
			currentTurn = turnNo;
	}

	/// <summary>
	/// The battle is over: the step stops following it.
	/// </summary>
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
