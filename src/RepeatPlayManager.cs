using System.Collections.Generic;

/// <summary>
/// Repeat play: a dungeon played again and again on its own for a number of runs. It adds up the
/// runs cleared, the stamina spent and the rewards (the same thing given twice counts once, with the
/// counts added) with the coocoo boxes won, and stops when the runs are done or something stops it.
/// Each step is announced (EventGenerator.UpdateRepeatPlayEvent).
/// </summary>
public class RepeatPlayManager
{
	static RepeatPlayManager _instance;

	public static RepeatPlayManager instance { get { return _instance ?? (_instance = new RepeatPlayManager()); } }

	private readonly List<ScoreGradeReward> _rewards = new List<ScoreGradeReward>();

	public bool isRepeating { get; private set; }
	public int repeatCount { get; private set; }
	public int clearCount;
	public int accmulateCostStamina;
	public int coocooBoxCount { get; private set; }
	public RepeatPlayStopReason stopReason { get; private set; }

	public List<ScoreGradeReward> rewards { get { return _rewards; } }

	/// <summary>
	/// Starts repeating for a number of runs, with nothing added up yet.
	/// </summary>
	public void StartRepeat(int repeatCount)
	{
		this.repeatCount = repeatCount;
		clearCount = 0;
		accmulateCostStamina = 0;
		coocooBoxCount = 0;
		_rewards.Clear();
		stopReason = RepeatPlayStopReason.None;
		isRepeating = true;
		EventGenerator.instance.UpdateRepeatPlayEvent(RepeatPlayEvent.StartRepeat);
	}

	/// <summary>
	/// Adds a cleared run's rewards; the last run ends the repeat, any other goes on to the next.
	/// </summary>
	public void AddReward(DungeonServerReward serverReward)
	{
		foreach (ScoreGradeReward reward in serverReward.rewardInfos)
		{
			ScoreGradeReward sum = _rewards.Find(e => e.rewardType == reward.rewardType && e.dataID == reward.dataID);
			if (sum == null)
				_rewards.Add(new ScoreGradeReward(reward.rewardType, reward.count, reward.dataID, reward.level, reward.instanceId));
			else
				sum.count += reward.count;
		}
		if (serverReward.coocooBoxReward != null)
			coocooBoxCount++;

		if (clearCount >= repeatCount)
			StopRepeat(RepeatPlayStopReason.CompleteRepeat);
		else
			EventGenerator.instance.UpdateRepeatPlayEvent(RepeatPlayEvent.NextStep);
	}

	public void StopRepeat(RepeatPlayStopReason reason)
	{
		if (!isRepeating)
			return;
		isRepeating = false;
		stopReason = reason;
		EventGenerator.instance.UpdateRepeatPlayEvent(RepeatPlayEvent.StopRepeat);
	}
}
