using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's bookkeeping that lives beyond one map: the hired ally (tagManager), the guild raid
/// score (raidScoreManager), and the units leaving play in the current action.
/// </summary>
public partial class BattleManager : MonoBehaviour
{
	private static BattleManager _instance;

	public static BattleManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BattleManager)) as BattleManager;
				if (_instance == null)
				{
					GameObject managerObject = new GameObject("BattleManager");
					_instance = managerObject.AddComponent<BattleManager>();
					DontDestroyOnLoad(managerObject);
				}
			}
			return _instance;
		}
	}

	private readonly RaidScoreManager _raidScoreManager = new RaidScoreManager();
	private readonly List<Character> _destroyReserved = new List<Character>();

	public RaidScoreManager raidScoreManager { get { return _raidScoreManager; } }

	/// <summary>
	/// Marks a unit that leaves play (its object goes at the end of the frame).
	/// </summary>
	public void ReserveDestroy(Character character)
	{
		if (!_destroyReserved.Contains(character))
			_destroyReserved.Add(character);
	}

	/// <summary>
	/// Whether a unit is gone or leaving play, so that an action must pass it by.
	/// </summary>
	public bool IsDestroyForAction(Character character)
	{
		_destroyReserved.RemoveAll(c => c == null);
		return character == null || _destroyReserved.Contains(character);
	}
}

/// <summary>
/// The guild raid's score in the run: the points gained, and the limit the server gives at the start
/// (scoreLimitSet once it came).
/// </summary>
public class RaidScoreManager
{
	public int currentPoint;
	public int scoreLimit;
	public bool scoreLimitSet;
}
