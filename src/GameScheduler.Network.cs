/// <summary>
/// What the game asks the server for when a clock runs out; the replies set the clocks again.
/// </summary>
public partial class GameScheduler
{
	partial void OnDailyDataTime()
	{
		NetworkManager.instance.SendDailyDataUpdate();
	}

	partial void OnEventTime()
	{
		NetworkManager.instance.SendGetEventReward();
	}
}
