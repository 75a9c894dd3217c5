/// <summary>
/// Repeat play: a dungeon played again and again on its own for a number of runs. It adds up the
/// runs cleared, the stamina spent and the coocoo boxes won, and stops when the runs are done or
/// something stops it.
/// Each step is announced (EventGenerator.UpdateRepeatPlayEvent).
/// </summary>
public class RepeatPlayManager
{
	static RepeatPlayManager _instance;

	public static RepeatPlayManager instance { get { return _instance ?? (_instance = new RepeatPlayManager()); } }

	public bool isRepeating { get; private set; }
	public int repeatCount { get; private set; }
	public int clearCount;
	public int accmulateCostStamina;
	public int coocooBoxCount { get; private set; }
	public RepeatPlayStopReason stopReason { get; private set; }

	public void AddReward(DungeonServerReward serverReward)
	{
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
