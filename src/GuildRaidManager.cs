/// <summary>
/// The guild raid: the raid list the server sent, the lord's score of the day, and the rewards last
/// received.
/// </summary>
public class GuildRaidManager
{
	private static GuildRaidManager _instance;

	public static GuildRaidManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GuildRaidManager();
			}
			return _instance;
		}
	}

	private Result_GET_MAIN_RAID_GUILD _guildRaidList;
	private int _todayGuildRaidScore;
	private readonly GuildRaidRewardResult _rewardResult = new GuildRaidRewardResult();

	public GuildRaidRewardResult rewardResult { get { return _rewardResult; } }

	public void SetGuildRaidList(Result_GET_MAIN_RAID_GUILD result)
	{
		_guildRaidList = result;
	}

	public void SetTodayGuildRaidScore(int score)
	{
		_todayGuildRaidScore = score;
	}
}
