/// <summary>
/// What the client expects a dungeon run to give on a win, set at its start from the server's
/// reward table (gold, the heroes' and the lord's experience, the event coins) with whether the run
/// has a win box; the result pays it out. A run that gives no client reward starts cleared.
/// </summary>
public class DungeonClientReward
{
	public int dungeonRewardGold { get; private set; }
	public int dungeonRewardHeroEXP { get; private set; }
	public int dungeonRewardLordEXP { get; private set; }
	public int eventCoinCode { get; private set; }
	public int eventCoinCount { get; private set; }
	public bool isWinBox { get; private set; }

	/// <summary>
	/// True when the result could not be taken: the result screen shows what was expected.
	/// </summary>
	public bool isRewardFailed { get; private set; }

	/// <summary>
	/// A run starts with the reward of its start (none for PVP and the dimension break).
	/// </summary>
	public void DungeonStart(GameRewardInfo reward = null, bool isWinBox = false)
	{
		ClearReward();
		this.isWinBox = isWinBox;
		if (reward == null)
			return;

		dungeonRewardGold = reward.gold;
		dungeonRewardHeroEXP = reward.hero_exp;
		dungeonRewardLordEXP = reward.lord_exp;
		eventCoinCode = reward.ecoin_code;
		eventCoinCount = reward.ecoin_count;
	}

	public void ClearReward()
	{
		dungeonRewardGold = 0;
		dungeonRewardHeroEXP = 0;
		dungeonRewardLordEXP = 0;
		eventCoinCode = 0;
		eventCoinCount = 0;
		isWinBox = false;
		isRewardFailed = false;
	}

	public void ReadyInfoOnRewardFail()
	{
		isRewardFailed = true;
	}
}
